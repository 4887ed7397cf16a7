using UnityEngine;

/// <summary>
/// Panel manager of the personal centre: its panels are the UIBase objects under it.
/// </summary>
public class UIManger : MonoBehaviour
{
    public static UIManger Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The panel T (created hidden when missing), its Init run once. It is not shown here.
    /// </summary>
    public T OpenPanel<T>() where T : UIBase
    {
        T panel = UIBaseManger.Find<T>(transform);
        if (panel == null)
        {
            GameObject go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            go.transform.SetParent(transform);
            panel = go.AddComponent<T>();
        }
        panel.InitOnce();
        return panel;
    }
}
