/// <summary>
/// 摆椅子: the engine's chair arrangement; the panel shows when it arrives.
/// </summary>
public class PutTheChairPanel : PopupPanel
{
    private AroundData dto;

    public AroundData Dto
    {
        get { return dto; }
        set
        {
            dto = value;
            Open(string.Empty);
        }
    }
}
