/// <summary>
/// 腰线: double-click on a waist line.
/// </summary>
public class HouseClickYaoXian3DPanel : PopupPanel
{
}
