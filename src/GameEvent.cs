using System;

/// <summary>
/// An EventManager event without arguments.
/// </summary>
public class GameEvent
{
    private Action listeners;

    public void AddListener(Action listener) { listeners += listener; }

    public void RemoveListener(Action listener) { listeners -= listener; }

    public void Dispatch() { if (listeners != null) listeners(); }
}
