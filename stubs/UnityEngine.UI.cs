// Stand-in for Unity's UI package (UnityEngine.UI): the fields of Image, Text, Slider and Button
// that src/ reads and sets; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1;
        public Sprite sprite;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0, 1); }
        }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        float min, max = 1, current;

        public float minValue
        {
            get { return min; }
            set { min = value; this.value = current; }
        }

        public float maxValue
        {
            get { return max; }
            set { max = value; this.value = current; }
        }

        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, min, max); }
        }
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
