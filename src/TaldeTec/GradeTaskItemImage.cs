/*
 * Shows a grade-task item cell that switches between two state objects and takes pointer clicks
 * through Unity's event system.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace TaldeTec
{
    public class GradeTaskItemImage : GradeTaskItemImageBase,IPointerClickHandler
    {
        public Image Icon;

        public GameObject NotDo;
        public GameObject Do;

        public void SetIcon(Texture2D texture)
        {
        }

        /// <summary>
        /// NotDo and Do always get opposite states, so exactly one of them is shown.
        /// </summary>
        public void SetStatus(bool isDo)
        {
            var value = true;
            NotDo.SetActive(!isDo);
            Do.SetActive(isDo==value);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Debug.Log("点击");
        }
    }
}
