using UnityEngine;
using ZalviRex.JSON.Model;

/// <summary>
/// AI placement (智能摆放) sub-panel of the left menu.
/// </summary>
public class AIRoomPanel : UIBase
{
    public GameObject usedPanel;

    /// <summary> The engine's used/unused products of the last placement. </summary>
    public returnUnuserdProducts Result { get; private set; }

    public void ShowUsedPanel()
    {
        Result = UnityToPC.unityToPC.ReturnData;
        usedPanel.SetActive(true);
    }
}
