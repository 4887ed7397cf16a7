/// <summary>
/// 2d多选封装: several pieces of furniture selected in 2D.
/// </summary>
public class MultipleFurniturePanel : PopupPanel
{
}
