namespace Game
{
    /// <summary>
    /// How a character moves; it selects the speed.
    /// </summary>
    public enum MoveState
    {
        Stop,
        Running,
        Walking,
        Rolling,
    }
}
