// Stands in for the Unity engine's UI and event system: only the parts the scripts call.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// This stub processes no input, unlike Unity's module.
    /// </summary>
    public class StandaloneInputModule : Behaviour
    {
    }
}
