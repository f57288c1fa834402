// Stand-in for Unity's UI (UnityEngine.UI): graphics, slider and button keep the state set on them.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [SerializeField]
        private Color m_Color = Color.white;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        internal override bool RequiresRectTransform
        {
            get { return true; }
        }
    }

    public class Text : Graphic
    {
        [SerializeField]
        private string m_Text = string.Empty;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }

    public class Image : Graphic
    {
    }

    public class Slider : MonoBehaviour
    {
        [SerializeField]
        private float m_MinValue;
        [SerializeField]
        private float m_MaxValue = 1f;
        [SerializeField]
        private float m_Value;

        public float minValue
        {
            // Read-only in this stub; Unity's Slider lets minValue be set as well.
            get { return m_MinValue; }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            // The current value is not re-clamped here, whereas Unity's Slider clamps it again
            // when maxValue changes.
            set { m_MaxValue = value; }
        }

        /// <summary>
        /// Kept between minValue and maxValue.
        /// </summary>
        public float value
        {
            get { return m_Value; }
            set { m_Value = Mathf.Max(m_MinValue, Mathf.Min(m_MaxValue, value)); }
        }

        internal override bool RequiresRectTransform
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Runs its onClick listeners when it gets a pointer click.
    /// </summary>
    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action listener)
            {
                listeners.Add(listener);
            }

            public void Invoke()
            {
                foreach (Action listener in listeners.ToArray())
                {
                    listener();
                }
            }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            // Invokes for any click, while Unity's Button first checks for the left button,
            // activity and interactability.
            onClick.Invoke();
        }

        internal override bool RequiresRectTransform
        {
            get { return true; }
        }
    }
}
