// Stand-in for Unity: the UnityEngine.UI components that src/ uses; nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();
    }

    public class ScrollRect : MonoBehaviour
    {
        public float scrollSensitivity { get; set; } = 1;
    }

    public class Slider : MonoBehaviour
    {
        private float currentValue;

        public UnityEvent<float> onValueChanged { get; set; } = new UnityEvent<float>();

        // onValueChanged is raised only when the value changes.
        public float value
        {
            get => currentValue;
            // Nothing clamps value here, while Unity's Slider keeps it between its minimum and
            // maximum.
            set
            {
                if (currentValue != value)
                {
                    currentValue = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}
