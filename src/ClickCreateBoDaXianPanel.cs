/// <summary>
/// Popup shown when a floor border line (波打线) is created.
/// </summary>
public class ClickCreateBoDaXianPanel : PopupPanel
{
}
