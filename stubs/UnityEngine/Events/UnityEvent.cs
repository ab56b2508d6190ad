// Stand-in for the Unity engine: events that scripts and UI controls raise.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0, T1>(T0 a, T1 b);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            if (call != null)
            {
                listeners.Add(call);
            }
        }

        public void RemoveListener(UnityAction call)
        {
            listeners.RemoveAll(listener => listener == call);
        }

        /// <summary>
        /// Calls the listeners in the order they were added; changes made while invoking apply to
        /// the next invoke.
        /// </summary>
        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
            {
                listener();
            }
        }
    }

    public class UnityEvent<T0, T1>
    {
        private readonly List<UnityAction<T0, T1>> listeners = new List<UnityAction<T0, T1>>();

        public void AddListener(UnityAction<T0, T1> call)
        {
            if (call != null)
            {
                listeners.Add(call);
            }
        }

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (UnityAction<T0, T1> listener in listeners.ToArray())
            {
                listener(arg0, arg1);
            }
        }
    }
}
