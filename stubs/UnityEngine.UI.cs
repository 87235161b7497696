// Stands in for the Unity engine's UI: nothing is drawn; the host reads these values to show the screen.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class RawImage : MonoBehaviour
    {
        public Texture texture { get; set; }
    }

    public class Button : MonoBehaviour
    {
        // The button's own Image, on its GameObject.
        public Image image => gameObject.GetComponent<Image>();
    }
}
