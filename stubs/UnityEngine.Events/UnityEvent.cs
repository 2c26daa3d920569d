// Stand-in for Unity's UnityEvent: listeners called in the order they were added.
using System;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action listeners;

        public void AddListener(Action call) { listeners += call; }
        public void Invoke() { if (listeners != null) listeners(); }
    }
}
