using System;

/// <summary>
/// An EventManager event with a gate's points and its combo increase.
/// </summary>
public class PointsEvent
{
    private Action<float, float> listeners;

    public void AddListener(Action<float, float> listener) { listeners += listener; }

    public void RemoveListener(Action<float, float> listener) { listeners -= listener; }

    public void Dispatch(float points, float increaseCombo) { if (listeners != null) listeners(points, increaseCombo); }
}
