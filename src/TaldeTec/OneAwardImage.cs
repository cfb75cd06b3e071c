/*
 * Drives one award cell that can show a treasure box, a coupon-style award or an empty
 * placeholder. The owner fills it through the setters: the id and count feed the box click, the
 * type picks which panel is visible, and the remaining setters write icons, labels and the used
 * state. A box click opens the treasure-box screen when the count is positive, and an award click
 * shows a pop-up whose OnClose callback asks AwardService to use the stored item id.
 */
using FensaBex.Common;
using System;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class OneAwardImage : OneAwardImageBase
    {
        public GameObject Box;
        public GameObject BoxBtn;
        public GameObject Award;
        public GameObject AwardBtn;
        public GameObject CouponGo;//优惠券

        public Text BoxSum;
        public Text AwardTime;
        public Image Icon;
        public Image AwardIcon;
        public Texture2D BoxImage;
        public Material Gray;
        public GameObject NullObj;
        public Text AwardName;
        public Text BoxName;

        private int _itemId;
        private int _boxCount;
        private bool _isUse;
        private AwardType _type;

        private AwardService _awardService;

        public override void Awake()
        {
            base.Awake();
            // The service is resolved once here and kept for OnClose, so it has to be registered
            // in the kernel container before this component wakes.
            _awardService = uFrame.Kernel.uFrameKernel.Container.Resolve<AwardService>(null, false);
            EventTriggerListener.Get(BoxBtn).OnClick += BoxBtn_OnClick;
            EventTriggerListener.Get(AwardBtn).OnClick += AwardBtn_OnClick;
        }

        private async void BoxBtn_OnClick(GameObject obj)
        {
            MonoBehaviour.print("箱子点击");
            // A count of zero or less makes the click do nothing beyond printing.
            if (_boxCount > 0)
            {
                var g = await GuiManager.Instance.OpenAsync<ExploreTreasureBoxGui>();
                g.SetBox(_itemId, true);
            }
        }

        private void AwardBtn_OnClick(GameObject obj)
        {
            // OnClose and OnCancleClose are passed as the pop-up's two callbacks.
            TipManager.Instance.ShowPop("确定要使用奖励吗？", "确定", "取消", OnClose,OnCancleClose);
        }

        private async void OnClose()
        {
            // Uses the id stored at the moment of the callback, so a SetItemId between click and
            // callback changes which item is used.
            await _awardService.UseItem(_itemId);
        }

        private void OnCancleClose()
        {
           
        }


        public void SetItemId(int id)
        {
            _itemId = id;
        }

        public void SetItemType(AwardType type)
        {
            _type = type;
            // For Box, Coupon or None exactly one of the three panels is active.
            Box.SetActive(type == AwardType.Box);
            Award.SetActive(type == AwardType.Coupon);
            NullObj.SetActive(type == AwardType.None);
            // Only the box type replaces Icon; other types keep whatever sprite Icon already had.
            if (type == AwardType.Box)
            {
                UnityUtils.ChangeImageSprite(Icon, BoxImage);
            }
        }

        public void SetAwardShow(ExchangeItemType type)
        {
            // Discount coupons show the coupon object instead of Icon; every other exchange type
            // shows Icon and hides the coupon object.
            Icon.gameObject.SetActive(type != ExchangeItemType.DiscountCoupon);
            CouponGo.gameObject.SetActive(type == ExchangeItemType.DiscountCoupon);
        }

        public void SetAwardIcon(Texture2D texture)
        {
            UnityUtils.ChangeImageSprite(AwardIcon, texture);
        }

        public void SetCount(int count)
        {
            _boxCount = count;
        }

        public void SetIsUse(bool isUse)
        {
            _isUse = isUse;
            // A used award is drawn with the Gray material, and null puts back the image's default
            // material.
            AwardIcon.material = _isUse ? Gray : null;
        }

        public void SetSum(string n)
        {
            // The same text goes to both labels, so it shows whichever of the box and award panels
            // is active.
            BoxSum.text = n;
            AwardTime.text = n;
        }

        public void SetName(string n)
        {
            AwardName.text = n;
            BoxName.text = n;
        }
    }
}
