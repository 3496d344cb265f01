// Stand-in for the Unity editor's UnityEditor.Events.UnityEventTools (host-facing): wires a call on a prefab's
// event as the editor serializes it, so Instantiate carries it into each copy.
using UnityEngine.Events;

namespace UnityEditor.Events
{
    public static class UnityEventTools
    {
        public static void AddPersistentListener(UnityEvent unityEvent, UnityAction call)
        {
            unityEvent.AddPersistentCall(call);
        }

        public static void AddPersistentListener<T0>(UnityEvent<T0> unityEvent, UnityAction<T0> call)
        {
            unityEvent.AddPersistentCall(call);
        }
    }
}
