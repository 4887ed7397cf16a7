using UnityEngine;

/// <summary>
/// Home of the personal centre; personSolutionGameObject holds the solution list page.
/// </summary>
public class PersonHomePanel : UIBase
{
    public GameObject personSolutionGameObject;

    public override void Init()
    {
        if (personSolutionGameObject.GetComponent<PersonSoluionPanel>() == null)
        {
            personSolutionGameObject.AddComponent<PersonSoluionPanel>();
        }
    }
}
