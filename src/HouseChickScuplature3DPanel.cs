/// <summary>
/// 3d双击灯具弹出信息: 3D double-click on a lamp.
/// </summary>
public class HouseChickScuplature3DPanel : PopupPanel
{
}
