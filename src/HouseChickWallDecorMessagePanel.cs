/// <summary>
/// 3D双击墙饰弹出信息: 3D double-click on a wall decoration.
/// </summary>
public class HouseChickWallDecorMessagePanel : PopupPanel
{
}
