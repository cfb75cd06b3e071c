/*
 * One entry in an image-and-text layout. ItemHeight returns the text's preferred height when
 * IsText is set and the image's otherwise, so callers can size each entry by its content.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ImageTextItem : uFrameComponent
    {
        public bool IsTitle;
        public bool IsText;
        public Text Text;
        public Image Image;
        public RectTransform SelfRectTransform;

        /// <summary>
        /// 获取物体高度（纯文本 or 文本和图片）
        /// </summary>
        public float ItemHeight => IsText ? Text.preferredHeight : Image.preferredHeight;
    }
}
