// Stand-in for Unity (UnityEngine.Events and UnityEngine.EventSystems): events with the
// listeners code adds and the ones an editor would wire (persistent, which a prefab's clone
// keeps), and pointer handlers.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        public void RemoveAllListeners()
        {
            Listeners.Clear();
        }

        internal abstract List<System.Delegate> Listeners { get; }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        private readonly List<System.Delegate> listeners = new List<System.Delegate>();
        [SerializeField] private List<UnityAction> persistent = new List<UnityAction>();

        internal override List<System.Delegate> Listeners
        {
            get { return listeners; }
        }

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        // What an editor wires in the inspector: RemoveAllListeners leaves it alone.
        public void AddPersistentListener(UnityAction call)
        {
            persistent.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in new List<UnityAction>(persistent))
            {
                call();
            }
            foreach (UnityAction call in new List<System.Delegate>(listeners))
            {
                call?.Invoke();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<System.Delegate> listeners = new List<System.Delegate>();

        internal override List<System.Delegate> Listeners
        {
            get { return listeners; }
        }

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in new List<System.Delegate>(listeners))
            {
                call?.Invoke(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Carries no pointer data in this stub, unlike Unity's class, which holds position, button and
    /// press state.
    /// </summary>
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
