/// <summary>
/// 2D double-click on a wall (ChangeType "ClickWall").
/// </summary>
public class ClickWindowAndDoor : PopupPanel
{
}
