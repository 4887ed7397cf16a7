/// <summary>
/// 2D double-click on a single piece of furniture.
/// </summary>
public class HouseClickMessagePanel : PopupPanel
{
}
