namespace GameClient
{
    /// <summary>
    /// How a pack is paid.
    /// </summary>
    public enum CostType
    {
        RMB,
    }
}
