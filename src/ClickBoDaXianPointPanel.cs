/// <summary>
/// 波打线 (floor border) panel of a clicked border line; closed when the hand drawing ends.
/// </summary>
public class ClickBoDaXianPointPanel : UIBase
{
}
