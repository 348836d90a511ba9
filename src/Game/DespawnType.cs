namespace Game
{
    /// <summary>
    /// How a dead character leaves the scene.
    /// </summary>
    public enum DespawnType
    {
        Sink,
        FadeOut,
    }
}
