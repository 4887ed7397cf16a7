/// <summary>
/// Popup of a clicked floor border line (波打线) that can be deleted.
/// </summary>
public class ClickDeleteBDXPanel : PopupPanel
{
}
