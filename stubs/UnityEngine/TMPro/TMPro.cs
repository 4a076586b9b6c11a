// Stand-in for Unity: the TextMeshPro text and input field that src/ uses; nothing is drawn.
using UnityEngine;
using UnityEngine.Events;

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        public string text { get; set; } = "";
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class TMP_InputField : MonoBehaviour
    {
        private string currentText = "";

        public UnityEvent<string> onValueChanged { get; set; } = new UnityEvent<string>();

        public string text
        {
            get => currentText;
            set
            {
                if (currentText != value)
                {
                    currentText = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        /// <summary>
        /// Empty here, while TextMeshPro activates the field for typing.
        /// </summary>
        public void ActivateInputField()
        {
        }

        public void Select()
        {
        }
    }
}
