/// <summary>
/// Long press on a skirting or crown line (踢脚线, 顶角线).
/// </summary>
public class HouseClickTiJiaoXian3DPanel : PopupPanel
{
}
