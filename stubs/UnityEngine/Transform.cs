// Stand-in of the Unity engine: Transform (hierarchy, local and plain world position). Plain replacement written from the program's callers.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// The rotation is only stored: position and lossyScale below ignore it. Unity's world
        /// position and lossy scale include the parents' rotation.
        /// </summary>
        public Vector3 localEulerAngles;

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            SetParentSilently(p);
            if (worldPositionStays)
            {
                position = pos;
                Vector3 ps = p == null ? new Vector3(1, 1, 1) : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            PlayerHost.RefreshActive(gameObject);
        }

        internal void SetParentSilently(Transform p)
        {
            if (parentT != null)
            {
                parentT.children.Remove(this);
            }
            parentT = p;
            if (p != null)
            {
                p.children.Add(this);
            }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 ps = parentT == null ? new Vector3(1, 1, 1) : parentT.lossyScale;
                return new Vector3(ps.x * localScale.x, ps.y * localScale.y, ps.z * localScale.z);
            }
        }

        public Vector3 position
        {
            get
            {
                if (parentT == null)
                {
                    return localPosition;
                }
                Vector3 pp = parentT.position, ps = parentT.lossyScale;
                return new Vector3(pp.x + localPosition.x * ps.x, pp.y + localPosition.y * ps.y, pp.z + localPosition.z * ps.z);
            }
            set
            {
                if (parentT == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 pp = parentT.position, ps = parentT.lossyScale;
                localPosition = new Vector3(Div(value.x - pp.x, ps.x), Div(value.y - pp.y, ps.y), Div(value.z - pp.z, ps.z));
            }
        }

        static float Div(float a, float b)
        {
            return b == 0 ? 0 : a / b;
        }
    }
}
