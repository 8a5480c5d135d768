// Stand-in for the Unity engine: the EventTrigger that a scene puts on a UI object to join its
// pointer press and release to handlers (the on-screen controls). Only those two events; the host
// presses and releases a control by name.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems {

    public enum EventTriggerType {
        PointerDown,
        PointerUp
    }

    public class EventTrigger : MonoBehaviour {
        public List<Entry> triggers = new List<Entry>();

        public class Entry {
            public EventTriggerType eventID;
            public UnityEvent callback = new UnityEvent();
        }
    }
}
