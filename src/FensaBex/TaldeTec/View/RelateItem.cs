using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// A tag naming a related figure. ShowRelateText writes the name, sizes the tag to the text
    /// plus Padding and returns the tag's width, which DrawRelateFigures uses to lay out the rows.
    /// </summary>
    public class RelateItem : MonoBehaviour
    {
        public Text NameText;
        public float Padding = 40;

        public float ShowRelateText(FigureRelationDto dto)
        {
            if (NameText == null)
                NameText = GetComponentInChildren<Text>(true);
            NameText.text = dto.Name;
            float width = NameText.preferredWidth + Padding;
            var rect = transform as RectTransform;
            if (rect != null)
                rect.sizeDelta = new Vector2(width, rect.sizeDelta.y);
            return width;
        }
    }
}
