using System;

/// <summary>
/// An EventManager event with the final score, the score without the time bonus and the bonus.
/// </summary>
public class TimeBonusEvent
{
    private Action<float, float, int> listeners;

    public void AddListener(Action<float, float, int> listener) { listeners += listener; }

    public void RemoveListener(Action<float, float, int> listener) { listeners -= listener; }

    public void Dispatch(float score, float scoreWithoutTimeBonus, int timeBonus) { if (listeners != null) listeners(score, scoreWithoutTimeBonus, timeBonus); }
}
