/// <summary>
/// State of a VspOutput: valid, or the input it was calculated from was rejected.
/// </summary>
public enum ErrorValues
{
    valid,
    invalidInput
}
