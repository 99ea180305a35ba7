namespace Undying
{
    /// <summary>
    /// The effect an interaction plays: a loop started or ended, a single shot, or a hit.
    /// </summary>
    public enum InteractEffectType
    {
        Loop_Start,
        Loop_End,
        SingleType1,
        SingleType2,
        OnHit,
    }
}
