/*
 * Shows a loading message with a progress line, reachable through a static reference.
 */
using UnityEngine.UI;

/// <summary>
/// Modal loading view.
/// </summary>
public class LoadingPanel : UIBase
{
    public static LoadingPanel loadingPanel;
    public Text loadingText;
    public Text progressText;

    void Awake()
    {
        loadingPanel = this;
        // The reference is set before the object hides itself, so it can be used while hidden.
        gameObject.SetActive(false);
    }

    public void openLoading(string text = "")
    {
        Open(text);
        loadingText.text = text;
        // Each open clears the previous progress text.
        progressText.text = string.Empty;
    }

    public void closeLoading()
    {
        Close();
    }

    /// <summary> 显示上传状态 </summary>
    public void ShowProgress(string value)
    {
        progressText.text = value;
    }
}
