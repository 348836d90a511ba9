namespace Game.AI
{
    /// <summary>
    /// States of the hero AI.
    /// </summary>
    public enum StateName
    {
        Idle,
        Attack,
        Follow,
        Search,
        Flee,
    }
}
