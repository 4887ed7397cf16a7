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

    public GetHouseLayoutSolutionDetailReponseData Detail { get; private set; }
    public int SolutionID { get; private set; }

    public void Initialize(GetHouseLayoutSolutionDetailReponseData detail, int id)
    {
        Detail = detail;
        SolutionID = id;
        nameText.text = detail.Name;
    }

    public void CloseWithActive()
    {
        Close();
    }
}
