/*
 * Shows an accomplishment badge image, greys it with a material for one state value, and forwards
 * pointer clicks to the item view.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace TaldeTec {
    public class AccomplishmentImage : AccomplishmentImageBase, IPointerClickHandler
    {
        public Material DefaultGray;
        public Image IconImage;

        public AccomplishmentItemView AccomplishmentItemView;

        public void SetAwardImage(Texture2D image) {
            //这里设置成就徽章
            FensaBex.Common.UnityUtils.ChangeImageSprite(IconImage, image);
        }

        /// <summary>
        /// State 1 applies DefaultGray; any other value clears the material so the image draws
        /// normally.
        /// </summary>
        public void SetState(int state) {
            if (state == 1)
            {
                IconImage.material = DefaultGray;
            }
            else
            {
                IconImage.material = null;
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Debug.Log("点击成就");
            AccomplishmentItemView.Click();  //通过成就view自身的 IOC注入
        }
    }
}
