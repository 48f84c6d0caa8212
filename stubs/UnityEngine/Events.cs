// Stand-in for Unity's UnityEngine.Events (UnityAction, UnityEvent) and UnityEngine.EventSystems
// (which the game only imports).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        /// <summary>Removes every listener equal to call (same method and target, so a method group matches), as Unity does.</summary>
        public void RemoveListener(UnityAction call) => listeners.RemoveAll(listener => listener.Equals(call));

        public void RemoveAllListeners() => listeners.Clear();

        /// <summary>Calls a snapshot of the listeners, so a listener may add or remove listeners while running.</summary>
        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
            {
                listener();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
