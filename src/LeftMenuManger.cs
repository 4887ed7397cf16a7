using UnityEngine.SceneManagement;

/// <summary>
/// Left menu bar of the design; its sub-panels are the windows right under it.
/// </summary>
public class LeftMenuManger : UIBase
{
    /// <summary> Leaves the design for the start scene; the exit is then done. </summary>
    public void LoadScene()
    {
        PCController.backExitDesign = false;
        SceneManager.LoadScene(0);
    }

    /// <summary> Opens the sub-panel T alone and returns it. </summary>
    public T OpenSinglePanel<T>() where T : UIBase
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            UIBase panel = transform.GetChild(i).GetComponent<UIBase>();
            if (panel != null && !(panel is T) && panel.gameObject.activeSelf)
            {
                panel.Close();
            }
        }
        T single = UIBaseManger.GetWindow<T>();
        single.Open(string.Empty);
        return single;
    }
}
