namespace Game
{
    /// <summary>
    /// Mode of the game camera.
    /// </summary>
    public enum CameraMode
    {
        Game,
    }
}
