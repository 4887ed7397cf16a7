/// <summary>
/// 3D双击孔洞弹出信息: 3D double-click on a wall opening.
/// </summary>
public class Click3DHolePanel : PopupPanel
{
}
