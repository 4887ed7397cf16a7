/*
 * Shows a modal question, closes, and then hands the pressed button's answer to the caller's
 * callback.
 */
using System;
using UnityEngine.UI;

/// <summary>
/// Modal two-button dialog; the right button answers true, the left false. A button with no text
/// is hidden.
/// </summary>
public class GlobalAlterPanel : UIBase
{
    public static GlobalAlterPanel Instance;
    public Text contentText;
    public Button leftBtn;
    public Text leftText;
    public Button rightBtn;
    public Text rightText;
    /// <summary>
    /// Replaced on every Open, so only the latest caller is answered.
    /// </summary>
    private Action<bool> callback;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public override void Init()
    {
        leftBtn.onClick.AddListener(() => Answer(false));
        rightBtn.onClick.AddListener(() => Answer(true));
    }

    public void Open(string content, string leftButtonText, string rightButtonText, string tag, Action<bool> callback)
    {
        this.callback = callback;
        // Calls the one-string Open inherited from UIBase, with the content as its argument.
        Open(content);
        contentText.text = content;
        leftText.text = leftButtonText;
        // Null or empty text hides that button.
        leftBtn.gameObject.SetActive(!string.IsNullOrEmpty(leftButtonText));
        rightText.text = rightButtonText;
        rightBtn.gameObject.SetActive(!string.IsNullOrEmpty(rightButtonText));
    }

    void Answer(bool confirm)
    {
        // Closes before calling back, so the callback may open the dialog again with a new
        // question.
        Close();
        callback(confirm);
    }
}
