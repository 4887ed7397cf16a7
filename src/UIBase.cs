using UnityEngine;

/// <summary>
/// Base of every window: Init runs once before first use, Open shows the window and keeps its
/// argument in JsonValue, Close hides it.
/// </summary>
public class UIBase : MonoBehaviour
{
    /// <summary> Argument of the last Open. </summary>
    public string JsonValue { get; set; }
    /// <summary> A popup dialog (closed by UIBaseManger.ClosePopPanel once registered). </summary>
    public bool IsPopup { get; set; }
    /// <summary> Init has run. </summary>
    public bool Ready { get; private set; }

    public virtual void Init()
    {
    }

    /// <summary> Runs Init the first time only; listeners added there must not stack. </summary>
    public void InitOnce()
    {
        if (!Ready)
        {
            Ready = true;
            Init();
        }
    }

    public virtual void Open(string str)
    {
        InitOnce();
        JsonValue = str;
        gameObject.SetActive(true);
    }

    /// <summary> Opens again with the current JsonValue. </summary>
    public void Open()
    {
        Open(JsonValue);
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }

    public virtual void Update()
    {
    }
}
