// Stand-in for EasyTouch Controls' ETCInput: the singleton that holds the on-screen controls by name.
using System.Collections.Generic;

public class ETCInput : ETCSingleton<ETCInput>
{
    /// <summary>The controls by GameObject name (the game reads "Joystick"); each ETCBase adds itself
    /// when it wakes or is enabled. A missing name throws KeyNotFoundException.</summary>
    public readonly Dictionary<string, ETCBase> controls = new Dictionary<string, ETCBase>();
}
