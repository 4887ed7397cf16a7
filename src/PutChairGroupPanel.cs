/// <summary>
/// Double-click on a chair group; Is3D is set before Open.
/// </summary>
public class PutChairGroupPanel : PopupPanel
{
    public bool Is3D { get; set; }
}
