// Stand-in for Unity's UnityEngine.Events: the UnityAction delegates and UnityEvent (a list of listeners
// that Invoke calls in the order they were added), as a Button's onClick uses them.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            if (call != null) calls.Add(call);
        }

        /// Listeners set in a scene or prefab are persistent; here every listener is added by code, so there are none.
        public int GetPersistentEventCount() => 0;



        /// Calls every listener; one added or removed by a listener takes effect from the next Invoke.
        public void Invoke()
        {
            foreach (var call in calls.ToArray()) call();
        }
    }
}
