/// <summary>
/// 编辑吊顶单个参数: edits one ceiling parameter.
/// </summary>
public class ClickCeilModifyPanel : PopupPanel
{
}
