// Stand-in for UnityEngine.EventSystems.EventSystem (Unity UI): the current event system, selection and pointer-over state.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> s_Systems = new List<EventSystem>();

        GameObject m_CurrentSelected;
        bool m_SelectionGuard;

        /// <summary>The first enabled event system, or null when there is none.</summary>
        public static EventSystem current
        {
            get { return s_Systems.Count > 0 ? s_Systems[0] : null; }
        }

        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }
        public bool alreadySelecting { get { return m_SelectionGuard; } }

        protected override void OnEnable()
        {
            base.OnEnable();
            s_Systems.Add(this);
        }

        protected override void OnDisable()
        {
            s_Systems.Remove(this);
            base.OnDisable();
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        /// <summary>Deselects the old object and selects the new one, each told through its ISelectHandler/IDeselectHandler.</summary>
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
                return;
            }
            m_SelectionGuard = true;
            try
            {
                if (selected == m_CurrentSelected) return;
                ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
                m_CurrentSelected = selected;
                ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            }
            finally
            {
                m_SelectionGuard = false;
            }
        }

        public bool IsPointerOverGameObject() { return IsPointerOverGameObject(-1); }

        /// <summary>True while the host's pointer (click/drag commands) is on an active UI object.</summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            var over = StandIn.UiPointer.Over;
            return over != null && over.activeInHierarchy;
        }

        public override string ToString()
        {
            return "Selected: " + (m_CurrentSelected != null ? m_CurrentSelected.name : "none");
        }
    }
}
