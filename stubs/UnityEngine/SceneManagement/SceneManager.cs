// Stand-in for Unity's UnityEngine.SceneManagement namespace, which the game imports but does not
// call: scenes load through Application.LoadLevel.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
