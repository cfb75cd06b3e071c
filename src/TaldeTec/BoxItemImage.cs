/*
 * Drives one grid cell that shows either a box button or an award button with an icon. The owner
 * sets the item id, the count and the type; SetItemType switches the buttons and the icon. A click
 * on the box button opens the treasure-box screen for the stored item id only when the stored
 * count is above zero.
 */
using FensaBex.Common;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class BoxItemImage : BoxItemImageBase
    {
        public GameObject BoxBtn;
        public GameObject AwardBtn;

        public Image Icon;
        public Texture2D[] Images;

        private int _itemId;
        private int _boxCount;


        public override void Awake()
        {
            base.Awake();
            // Click handlers are attached once in Awake, so both button fields have to be set
            // before the component wakes.
            EventTriggerListener.Get(BoxBtn).OnClick += BoxBtn_OnClick;
            EventTriggerListener.Get(AwardBtn).OnClick += AwardBtn_OnClick;
        }

        private async void BoxBtn_OnClick(GameObject obj)
        {
            MonoBehaviour.print("箱子点击");
            // With SetCount(0) or a negative count the click only prints and opens nothing.
            if (_boxCount > 0)
            {
                var g = await GuiManager.Instance.OpenAsync<ExploreTreasureBoxGui>();
                g.SetBox(_itemId, true);
            }
        }

        private void AwardBtn_OnClick(GameObject obj)
        {
            MonoBehaviour.print("奖励点击");
        }

        public void SetItemId(int id)
        {
            _itemId = id;
        }

        public void SetItemType(int type)
        {
            // Type 0 shows the box button, type 1 shows the award button, and any other value
            // hides both.
            BoxBtn.SetActive(type == 0);
            AwardBtn.SetActive(type == 1);
            if (type == 0)
            {
                // A box cell always shows the first entry of Images, so the array needs at least
                // one texture.
                UnityUtils.ChangeImageSprite(Icon, Images[0]);
            }
        }

        public void SetAwardIcon(Texture2D texture)
        {
            UnityUtils.ChangeImageSprite(Icon, texture);
        }

        public void SetCount(int count)
        {
            _boxCount = count;
        }
    }
}
