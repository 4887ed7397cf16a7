using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Detail view of a saved solution in the personal centre.
/// </summary>
public class ViewSolutionsDetailsPanel : UIBase
{
    /// <summary> Root of the parts that rebuild in OnEnable. </summary>
    public Transform parent;
    public Text nameText;

    public void Initialize(GetHouseLayoutSolutionDetailReponseData detail, int id)
    {
        nameText.text = detail.Name;
    }

    public void CloseWithActive()
    {
        Close();
    }
}
