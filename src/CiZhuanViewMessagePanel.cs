/// <summary>
/// 双击刺砖弹出信息: double-click on a tile.
/// </summary>
public class CiZhuanViewMessagePanel : PopupPanel
{
}
