namespace Game
{
    /// <summary>
    /// Tilt of the game camera.
    /// </summary>
    public enum CameraState
    {
        Stop,
        RotateUp,
        RotateDown,
    }
}
