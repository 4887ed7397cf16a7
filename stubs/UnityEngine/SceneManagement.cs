// Stand-in of the Unity engine: SceneManager and Scene. Plain replacement written from the program's callers.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly int indexPlusOne;

        internal Scene(int buildIndex)
        {
            indexPlusOne = buildIndex + 1;
        }

        public int buildIndex
        {
            get { return indexPlusOne - 1; }
        }

        public static bool operator ==(Scene a, Scene b)
        {
            return a.indexPlusOne == b.indexPlusOne;
        }

        public static bool operator !=(Scene a, Scene b)
        {
            return a.indexPlusOne != b.indexPlusOne;
        }

        public override bool Equals(object other)
        {
            return other is Scene s && s == this;
        }

        public override int GetHashCode()
        {
            return indexPlusOne;
        }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            PlayerHost.pendingScene = sceneBuildIndex;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            PlayerHost.pendingScene = sceneBuildIndex;
            PlayerHost.pendingOp = new AsyncOperation();
            return PlayerHost.pendingOp;
        }

        public static Scene GetActiveScene()
        {
            return new Scene(PlayerHost.activeScene);
        }

        public static Scene GetSceneByName(string name)
        {
            // Any registered scene is found by name, loaded or not. Unity's GetSceneByName
            // searches only loaded scenes and gives an invalid Scene otherwise.
            foreach (var s in PlayerHost.scenes)
            {
                if (s.Value.name == name)
                {
                    return new Scene(s.Key);
                }
            }
            return new Scene(-1);
        }
    }
}
