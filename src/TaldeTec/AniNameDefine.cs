namespace TaldeTec
{
    /// <summary>
    /// Model animations; the name is the Animator trigger.
    /// </summary>
    public enum AniNameDefine
    {
        Stand,
        ScissorsHand,
        StandAtAttention
    }
}
