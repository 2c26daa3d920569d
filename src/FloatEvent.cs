using System;

/// <summary>
/// An EventManager event with one value, such as a lever's new value.
/// </summary>
public class FloatEvent
{
    private Action<float> listeners;

    public void AddListener(Action<float> listener) { listeners += listener; }

    public void RemoveListener(Action<float> listener) { listeners -= listener; }

    public void Dispatch(float value) { if (listeners != null) listeners(value); }
}
