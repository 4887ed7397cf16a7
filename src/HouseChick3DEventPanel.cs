/// <summary>
/// 3D double-click on a single piece of furniture.
/// </summary>
public class HouseChick3DEventPanel : PopupPanel
{
}
