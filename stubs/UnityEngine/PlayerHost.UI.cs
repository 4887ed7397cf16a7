// Stand-in of the Unity engine: the host's typing into an InputField (or choosing a Dropdown option by its text). Plain replacement written from the program's callers.
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class PlayerHost
    {
        public static void Type(GameObject target, string text)
        {
            InputField field = target == null ? null : target.GetComponent<InputField>();
            Dropdown drop = target == null ? null : target.GetComponent<Dropdown>();
            int index = drop == null ? -1 : drop.options.FindIndex(o => o.text == text);
            if (field != null && field.Usable)
            {
                Try(() =>
                {
                    field.text = text;
                    field.onEndEdit.Invoke(field.text);
                });
            }
            else if (index >= 0 && drop.Usable)
            {
                Try(() => drop.value = index);
            }
        }
    }
}
