/*
 * Lazily creates one scene-persistent Updater object and, each frame, calls every Action<float>
 * added through AddFun with Time.deltaTime until RemoveFun detaches it.
 */
using UnityEngine;
using System;

public class Updater : MonoBehaviour  
{
    private static Updater instance;

    private Action<float> OnUpdate;

    public static Updater Instance
    {
        get
        {
            if (instance == null)
            {
                var update = new GameObject("Updater");
                instance = update.AddComponent<Updater>();
                DontDestroyOnLoad(update);
            }

            return instance;
        }
    }

    private void Update()
    {
        // The delegate is null once no subscribers remain.
        if (OnUpdate != null)
        {
            OnUpdate(Time.deltaTime);
        }

    }

    public void AddFun(Action<float> callback)
    {
        OnUpdate += callback;
    }

    public void RemoveFun(Action<float> callback)
    {
        OnUpdate -= callback;
    }
}
