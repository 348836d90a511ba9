// Stand-in for Unity's EventSystem: the selected object (OnDeselect/OnSelect sent on a change),
// the current system (the first one enabled, or the one set) and, each frame, its input module:
// the first module on its object that should be active is made current, otherwise the current
// one processes input. There are no raycasters: RaycastAll reports the object under the pointer.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> systems = new List<EventSystem>();

        [SerializeField] GameObject m_FirstSelected;
        GameObject m_CurrentSelected;
        bool m_SelectionGuard;
        BaseInputModule m_CurrentInputModule;

        public static EventSystem current
        {
            get
            {
                systems.RemoveAll(s => s == null);
                return systems.Count > 0 ? systems[0] : null;
            }
            set
            {
                if (value == null)
                    return;
                systems.Remove(value);
                systems.Insert(0, value);
            }
        }

        public GameObject firstSelectedGameObject
        {
            get { return m_FirstSelected; }
            set { m_FirstSelected = value; }
        }

        public GameObject currentSelectedGameObject
        {
            get { return m_CurrentSelected; }
        }

        public bool alreadySelecting
        {
            get { return m_SelectionGuard; }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        internal void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + selected + "while already selecting an object.");
                return;
            }
            m_SelectionGuard = true;
            if (selected == m_CurrentSelected)
            {
                m_SelectionGuard = false;
                return;
            }
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
            m_CurrentSelected = selected;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            m_SelectionGuard = false;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            if (eventData.pointerEnter != null && eventData.pointerEnter.activeInHierarchy)
                raycastResults.Add(new RaycastResult { gameObject = eventData.pointerEnter });
        }

        protected virtual void OnEnable()
        {
            if (!systems.Contains(this))
                systems.Add(this);
        }

        protected virtual void OnDisable()
        {
            if (m_CurrentInputModule != null)
            {
                m_CurrentInputModule.DeactivateModule();
                m_CurrentInputModule = null;
            }
            systems.Remove(this);
        }

        /// <summary>
        /// Unity's Update first calls UpdateModule on every input module and checks IsSupported
        /// before choosing one; this stub has neither step, so a module acts only through
        /// ShouldActivateModule, ActivateModule, DeactivateModule and Process.
        /// </summary>
        protected virtual void Update()
        {
            if (current != this)
                return;
            BaseInputModule chosen = null;
            BaseInputModule firstEnabled = null;
            foreach (BaseInputModule module in GetComponents<BaseInputModule>())
            {
                if (!module.IsActive())
                    continue;
                if (firstEnabled == null)
                    firstEnabled = module;
                if (module.ShouldActivateModule())
                {
                    chosen = module;
                    break;
                }
            }
            if (chosen == null && (m_CurrentInputModule == null || !m_CurrentInputModule.IsActive()))
                chosen = firstEnabled;
            if (chosen != null && chosen != m_CurrentInputModule)
            {
                if (m_CurrentInputModule != null)
                    m_CurrentInputModule.DeactivateModule();
                m_CurrentInputModule = chosen;
                chosen.ActivateModule();
                return;
            }
            if (m_CurrentInputModule != null && m_CurrentInputModule.IsActive())
                m_CurrentInputModule.Process();
        }
    }
}
