/*
 * Shows a message as a toast through the static Instance, then closes it from Update once the
 * given seconds of frame time, three by default, have passed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toast: a message shown for some seconds.
/// </summary>
public class AlertGlobalTipPanel : UIBase
{
    public static AlertGlobalTipPanel Instance;
    public Text tipText;
    private float remain;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void ShowTipsMessgae(string msg, float seconds = 3f)
    {
        Open(msg);
        tipText.text = msg;
        remain = seconds;
    }

    public override void Update()
    {
        remain -= Time.deltaTime;
        if (remain <= 0)
        {
            Close();
        }
    }
}
