/// <summary>
/// What a lever sets: drive pitch, revolutions (Drehzahl) or rudder pitch of VSP 1 (port) or 2 (starboard).
/// </summary>
public enum LeverType
{
    DrvPitch1,
    DrvPitch2,
    Drehzahl1,
    Drehzahl2,
    Rudder1,
    Rudder2
}
