/// <summary>
/// 2D double-click on a door or window.
/// </summary>
public class ClickDoorPanel : PopupPanel
{
}
