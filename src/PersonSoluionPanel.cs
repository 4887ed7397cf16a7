using LantaviaClient;
using UnityEngine;

/// <summary>
/// The user's solution list page of the personal centre.
/// </summary>
public class PersonSoluionPanel : MonoBehaviour
{
    public GetHouseLayoutSolutionResponseResultData Solutions { get; private set; }

    /// <summary> Reloads the current page. </summary>
    public void RefreshCurrentPage()
    {
        PCController.pcController.personGetHouseLayoutSolutions(new GetHouseLayoutSolutionsRequestData(), (ok, data) => Solutions = data);
    }
}
