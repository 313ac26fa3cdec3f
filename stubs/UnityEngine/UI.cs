// Stand-in for Unity's UI (UnityEngine.UI): Text, Slider, Button and Image hold their state; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        float current, max = 1;

        public float maxValue
        {
            get => max;
            set { max = value; current = System.Math.Min(current, max); }
        }

        public float value
        {
            get => current;
            set => current = System.Math.Clamp(value, 0, max);
        }
    }
}
