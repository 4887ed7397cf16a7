using LantaviaClient;

/// <summary>
/// A client's (业主) details with the client's solutions.
/// </summary>
public class CustomDetailsPanel : UIBase
{
    public GetHouseLayoutSolutionResponseResultData Solutions { get; private set; }

    /// <summary> Reloads the solution list. </summary>
    public void RefreshHouseLayout()
    {
        PCController.pcController.personGetHouseLayoutSolutions(new GetHouseLayoutSolutionsRequestData(), (ok, data) => Solutions = data);
    }
}
