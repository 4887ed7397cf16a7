/// <summary>
/// Double-click on a furniture group (2D or 3D).
/// </summary>
public class ClickFurnitureGroupPanel : PopupPanel
{
}
