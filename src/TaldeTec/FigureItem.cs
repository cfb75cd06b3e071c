using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// A figure on a figure-set page: its id, its icon, and whether it is lit (obtained) or shown
    /// dark. Light and Dark are the objects shown in each state; the icon is greyed when dark.
    /// </summary>
    public class FigureItem : MonoBehaviour
    {
        public int FigureId;
        public Image Icon;
        public GameObject Light;
        public GameObject Dark;
        public Color DarkColor = new Color(0.3f, 0.3f, 0.3f, 1f);

        public bool IsLight { get; private set; }

        public RectTransform SelfRectTransform
        {
            get { return transform as RectTransform; }
        }

        public void SetLight(bool isLight)
        {
            IsLight = isLight;
            if (Light != null)
                Light.SetActive(isLight);
            if (Dark != null)
                Dark.SetActive(!isLight);
            if (Icon != null)
                Icon.color = isLight ? Color.white : DarkColor;
        }
    }
}
