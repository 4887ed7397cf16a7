/// <summary>
/// Popup shown when a single wall is drawn.
/// </summary>
public class ClickSingleWallEndPanel : PopupPanel
{
}
