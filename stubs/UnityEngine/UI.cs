// Stands in for Unity's UI components (UnityEngine.UI) and the click event they raise: only what
// the game's scripts and the example call, no rendering.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners) {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        public float fillAmount = 1f;
        public Sprite sprite;
    }

    public struct ColorBlock
    {
        public Color normalColor;
        public Color disabledColor;

        public static ColorBlock defaultColorBlock => new ColorBlock { normalColor = Color.white, disabledColor = new Color(.8f, .8f, .8f, .5f) };
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ColorBlock colors = ColorBlock.defaultColorBlock;
        public UnityEvent onClick = new UnityEvent();

        /// <summary>Listeners added at run time are not copied, as in Unity.</summary>
        internal override Component Copy(GameObject owner)
        {
            Button copy = (Button)base.Copy(owner);
            copy.onClick = new UnityEvent();
            return copy;
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public float verticalNormalizedPosition;
    }
}
