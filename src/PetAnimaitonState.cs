/// <summary>
/// Pet animation states, and power types with NONE at value 0.
/// </summary>
public enum PetAnimaitonState
{
    Idle1,
    Idle2,
    Skill
}
public enum PowerType
{
    NONE,POWH,POWV,POWT,POW5,POW6
}
