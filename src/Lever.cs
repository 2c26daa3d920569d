using UnityEngine;

/// <summary>
/// Settings of one ControlLever: its type, its range in lever units (pitch -100..100, revolutions 0..100),
/// its keys and the name of its other input axis.
/// </summary>
[System.Serializable]
public class Lever
{
    public LeverType type;
    public float minValue = -100;
    public float maxValue = 100;
    public KeyCode posKey;
    public KeyCode posAltKey;
    public KeyCode negKey;
    public KeyCode negAltKey;
    public string otherAxisOnly;
}
