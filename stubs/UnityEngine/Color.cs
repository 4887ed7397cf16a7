// Stand-in of the Unity engine: Color. Plain replacement written from the program's callers.
namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public Color(float r, float g, float b) : this(r, g, b, 1)
        {
        }

        public static Color white
        {
            get { return new Color(1, 1, 1); }
        }

        public static Color black
        {
            get { return new Color(0, 0, 0); }
        }

        public static Color green
        {
            get { return new Color(0, 1, 0); }
        }

        public static Color red
        {
            get { return new Color(1, 0, 0); }
        }
    }
}
