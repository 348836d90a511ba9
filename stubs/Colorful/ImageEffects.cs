// Stand-in for the Colorful camera image effects (ContrastGain, BrightnessContrastGamma,
// BleachBypass): components on the camera that the game only finds and switches on and off;
// they draw nothing.
using UnityEngine;

namespace Colorful
{
    public class ContrastGain : MonoBehaviour
    {
    }

    public class BrightnessContrastGamma : MonoBehaviour
    {
    }

    public class BleachBypass : MonoBehaviour
    {
    }
}
