// Stand-in for Unity's UI widgets and events: they hold what the scripts set; the example reads and taps them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent {
        private readonly List<UnityAction> listeners = new();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() => listeners.ToList().ForEach(listener => listener());
    }
}

namespace UnityEngine.UI {
    public class Text : MonoBehaviour {
        public string text;
    }

    public class Image : MonoBehaviour {
        public Sprite sprite;
    }

    public class Slider : MonoBehaviour {
        public float value;
    }

    public class Button : MonoBehaviour {
        public UnityEvent onClick = new();
    }

    public class VerticalLayoutGroup : MonoBehaviour { }
}
