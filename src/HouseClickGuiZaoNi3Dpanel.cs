/// <summary>
/// 3D double-click on a diatom-mud (硅藻泥) finish.
/// </summary>
public class HouseClickGuiZaoNi3Dpanel : PopupPanel
{
}
