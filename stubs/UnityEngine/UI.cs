// Stand-in for Unity's uGUI widgets (UnityEngine.UI): Graphic, Text, Image, RawImage, Slider and Button.
// They hold state only; nothing is drawn. As in Unity, they are MonoBehaviours, so a game subclass
// (e.g. LocalizationText : Text) gets its Awake/Start/Update/OnDestroy called.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Material material { get; set; }
    }

    public class Text : Graphic
    {
        private string value = string.Empty;

        public virtual string text
        {
            get => value;
            set => this.value = value;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;

        public void SetNativeSize()
        {
        }
    }

    public class RawImage : Graphic
    {
    }

    public class Slider : MonoBehaviour
    {
    }

    /// <summary>The host or a test clicks it with onClick.Invoke().</summary>
    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}
