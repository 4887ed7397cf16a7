/// <summary>
/// 波打线 (floor border) drawing panel; closed when the hand drawing ends.
/// </summary>
public class ClickShowBoDaXianPanel : UIBase
{
}
