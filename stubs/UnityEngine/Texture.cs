// Stand-in of the Unity engine: Texture, Texture2D (sizes read from PNG/JPEG headers), Sprite, Resources (art is missing: blank sprites). Plain replacement written from the program's callers.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // Takes the picture's size from its PNG or JPEG header; pixels are not decoded.
        public bool LoadImage(byte[] data)
        {
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = Be(data, 16) << 16 | Be(data, 18);
                height = Be(data, 20) << 16 | Be(data, 22);
                return true;
            }
            if (data.Length > 3 && data[0] == 0xFF && data[1] == 0xD8)
            {
                for (int i = 2; i + 8 < data.Length && data[i] == 0xFF; i += 2 + Be(data, i + 2))
                {
                    int m = data[i + 1];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                    {
                        height = Be(data, i + 5);
                        width = Be(data, i + 7);
                        return true;
                    }
                }
            }
            return false;
        }

        static int Be(byte[] d, int i)
        {
            return d[i] << 8 | d[i + 1];
        }
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        // The art is not in the repository: a sprite is a blank one named after the asset, anything else is missing.
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(Sprite))
            {
                return null;
            }
            return (T)(Object)new Sprite { name = path.Substring(path.LastIndexOf('/') + 1) };
        }
    }
}
