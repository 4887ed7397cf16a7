using UnityEngine;

/// <summary>
/// Home of the personal centre; personSolutionGameObject holds the solution list page.
/// </summary>
public class PersonHomePanel : UIBase
{
    public GameObject personSolutionGameObject;
}
