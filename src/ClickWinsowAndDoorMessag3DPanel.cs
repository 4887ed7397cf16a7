/// <summary>
/// 3D双击窗户弹出信息: 3D double-click on a window.
/// </summary>
public class ClickWinsowAndDoorMessag3DPanel : PopupPanel
{
}
