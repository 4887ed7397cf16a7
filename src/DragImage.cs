/// <summary>
/// Icon of a product dragged into the plan.
/// </summary>
public class DragImage : UIBase
{
    public static DragImage Instance;

    /// <summary> The dragged product was added to the local database. </summary>
    public bool AddedLocal { get; private set; }

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void DragEndHide(bool addedLocal)
    {
        AddedLocal = addedLocal;
        Close();
    }
}
