/// <summary>
/// Axis to rotate around.
/// </summary>
public enum AxisnType
{
    x,
    y,
    z,
}
