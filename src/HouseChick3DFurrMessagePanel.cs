/// <summary>
/// 3D double-click on a floor or carpet.
/// </summary>
public class HouseChick3DFurrMessagePanel : PopupPanel
{
}
