/*
 * Each time the object is enabled, it becomes the event system's first selection and its Button is
 * selected, so a Button is needed on the same object.
 */
namespace UI
{
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.EventSystems;

    public class SetFirstSelect : MonoBehaviour
    {
        Button btn;

        void Awake()
        {
            btn = GetComponent<Button>();
        }

        void OnEnable()
        {
            EventSystem.current.firstSelectedGameObject = gameObject;
            btn.Select();
        }
        // Use this for initialization
        void Start()
        {

        }
    }
}
