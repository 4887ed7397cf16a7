/// <summary>
/// 渲染——拖动太阳: popup of the dragged sun.
/// </summary>
public class ClickSunPanel : PopupPanel
{
}
