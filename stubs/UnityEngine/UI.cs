// Stand-in for Unity's UI components (UnityEngine.UI, UnityEngine.EventSystems): only what the
// game's scripts call. Nothing is drawn; adding one gives the object a RectTransform.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Text : EventSystems.UIBehaviour
    {
        public string text = "";
    }

    public class Image : EventSystems.UIBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Button : EventSystems.UIBehaviour
    {
        public bool interactable = true;
    }
}
