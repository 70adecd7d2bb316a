// Stand-in for Unity's events (UnityEngine.Events): listeners added, removed and invoked in order.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    public abstract class UnityEventBase
    {
        /// <summary>
        /// Holds only listeners added in code. Unlike Unity's events, there are no persistent
        /// listeners set in the Inspector, so Invoke and RemoveAllListeners act on these alone.
        /// </summary>
        internal List<Delegate> listeners = new List<Delegate>();
        protected void Add(Delegate d) => listeners.Add(d);
        protected void Remove(Delegate d) => listeners.Remove(d);
        public void RemoveAllListeners() => listeners.Clear();
        protected IEnumerable<T> Each<T>() where T : Delegate => listeners.ToList().Cast<T>();

        /// <summary>A copy of this event whose listeners pass through map.</summary>
        internal UnityEventBase Copy(Func<Delegate, Delegate> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType());
            copy.listeners = listeners.Select(map).ToList();
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke() { foreach (var l in Each<UnityAction>()) l(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 arg0) { foreach (var l in Each<UnityAction<T0>>()) l(arg0); }
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1> call) => Remove(call);
        public void Invoke(T0 arg0, T1 arg1) { foreach (var l in Each<UnityAction<T0, T1>>()) l(arg0, arg1); }
    }

    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => Remove(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { foreach (var l in Each<UnityAction<T0, T1, T2>>()) l(arg0, arg1, arg2); }
    }
}
