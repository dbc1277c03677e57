/// <summary>
/// Normal, not None, is 0, so a default slot value is Normal.
/// </summary>
public enum SampleBlockGameSlotType
{
    Normal = 0,
    None = 1,
    Bomb = 2,
    Lock = 3
}
