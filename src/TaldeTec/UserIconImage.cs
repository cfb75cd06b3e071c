/*
 * Displays the bound view model's user icon on the Image of the same GameObject and, when
 * isChangeIcon is set, turns clicks on it into a ChangeUserIconCommand through the base class.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Views;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using FensaBex.Common;
using DG.Tweening;

namespace TaldeTec
{
    public class UserIconImage : UserIconImageBase
    {
        private Image _mUserIcon;
        public bool isChangeIcon = false;

        public override void Awake()
        {
            base.Awake();
            this._mUserIcon = this.GetComponent<Image>();
            // isChangeIcon is read only here, so it must be set before Awake; changing it later
            // neither adds nor removes the click handler.
            if (this.isChangeIcon)
            {
                EventTriggerListener.Get(gameObject).OnClick += Icon_OnClick;
            }
        }

        private void Icon_OnClick(GameObject obj)
        {
            this.ExecuteChangeUserIcon();
        }

        public void ChangeIcon()
        {
            if (_mUserIcon != null)
            {
                // A null icon on the view model clears overrideSprite instead of calling
                // ChangeImageSprite.
                if (this.UserIcon.UserIcon != null)
                {
                    _mUserIcon.ChangeImageSprite(this.UserIcon.UserIcon);
                }
                else
                {
                    _mUserIcon.overrideSprite = null;
                }
            }
        }
    }
}
