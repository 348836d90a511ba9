// Stand-in for Unity's Application: the data folders, the platform and scene loading by name.
using UnityEngine.Headless;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static string dataPath = "";
        public static string persistentDataPath = "";
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
        public static int targetFrameRate = -1;

        /// <summary>Loads the scene at the end of the frame, as Unity does.</summary>
        public static void LoadLevel(string name)
        {
            Engine.RequestScene(name);
        }
    }
}
