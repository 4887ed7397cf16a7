/// <summary>
/// Popup of the engine's delete-loading-box message.
/// </summary>
public class DeleteLoadingBoxPanel : PopupPanel
{
}
