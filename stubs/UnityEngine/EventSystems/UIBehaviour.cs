// Stand-in for Unity's UIBehaviour, the base of the UI components. It declares none of the
// lifecycle messages (Awake, OnEnable, ...), so a subclass's own declarations are the ones sent.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}
