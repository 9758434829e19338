// Stand-in for Unity's UI (UnityEngine.UI): only the members that src/ calls. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }

    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Component
    {
        public bool interactable { get; set; } = true;

        // The Image on the same object.
        public Image image => GetComponent<Image>();
    }
}
