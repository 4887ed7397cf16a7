/// <summary>
/// Save dialog of the personal centre; Result is the solution being saved.
/// </summary>
public class SaveWithSolutionPanel : UIBase
{
    public class SolutionResult
    {
        public string GUID;
        public int ID;
    }

    public SolutionResult Result = new SolutionResult();
}
