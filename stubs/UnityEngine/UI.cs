// Stand-in for the Unity engine: the UI components and events the scripts use. Nothing is drawn;
// the host clicks a Button by invoking its onClick.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI {

    public class Graphic : Behaviour {
        public Color color = Color.white;

        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Image : Graphic {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Graphic {
        public string text = "";
    }

    public class Button : Behaviour {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent {
        }
    }
}

namespace UnityEngine.Events {

    public delegate void UnityAction();

    public class UnityEvent {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) {
            listeners.Add(call);
        }

        public void Invoke() {
            foreach (UnityAction a in listeners.ToArray()) {
                a();
            }
        }
    }
}
