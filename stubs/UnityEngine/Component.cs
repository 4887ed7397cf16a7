// Stand-in of the Unity engine: Component, Behaviour, MonoBehaviour. Plain replacement written from the program's callers.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, enableCalled, started;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return owner.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return owner.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value)
                {
                    return;
                }
                enabledFlag = value;
                if (owner != null && owner.processedActive && awoken)
                {
                    if (value)
                    {
                        PlayerHost.Activate(this);
                    }
                    else
                    {
                        PlayerHost.Deactivate(this);
                    }
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledFlag && owner != null && owner.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (owner == null || !owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive");
                return null;
            }
            var c = new Coroutine(this, routine);
            PlayerHost.coroutines.Add(c);
            c.Resume();
            return c;
        }
    }
}
