using UnityEngine;

/// <summary>
/// AI placement (智能摆放) sub-panel of the left menu; the engine's result is UnityToPC.ReturnData.
/// </summary>
public class AIRoomPanel : UIBase
{
    public GameObject usedPanel;

    public void ShowUsedPanel()
    {
        usedPanel.SetActive(true);
    }
}
