/*
 * Edits the user's personal info: a birthday picked once from a date picker, and a nickname edited
 * in a pop-up frame and checked by its rendered width. Init finds child objects by name and wires
 * the clicks, and Open slides the panel in and asks EditPersonalView to refresh.
 * BirthdayBtn_OnClick writes the picked date both to the text field and to the view's
 * PersonalInfo. Leaving through the back button submits the changes with ExecuteChangePersonalInfo
 * before closing, and Cleanup unbinds both views.
 */
using FensaBex.Common;
using TaldeTec;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

namespace FensaBex.TaldeTec.View
{
	public class EditPersonalInfoGui : BaseGui 
	{
		// Data	
		public EditPersonalInfoView EditPersonalView;
		public UserIconView UserIconView;
        //日期
        private GameObject _mSetBirthday;
        private QtDatePicker _mQtDatePicker;
        private InputField _mBirthdayText;
        //昵称
        private InputField _mNickname;
        private GameObject _mNickFrame;
        /// <summary>
        /// Nickname saved when the nickname frame opens; closing the frame and rejecting a long
        /// nickname both restore it.
        /// </summary>
        private string mStartNickname;

        /// <summary>
        /// Character class of ASCII and full-width punctuation, symbols and the space; Filtration
        /// deletes every match.
        /// </summary>
        private readonly Regex reg = new Regex(@"[`~!@#$^&*()=|{}':;',\[\].<>/?~！@#￥……&*（）——|{}【】‘；：”“'。，、？ ]");

        // Methods
        public EditPersonalInfoGui()
            : base()
        {

        }


        public override void Init()
		{
            base.Init();

            var refs = GetComponent<GameObjectRef>();
            _mSetBirthday = refs["SetBirthday"];
            _mNickFrame = refs["NickFrame"];
            _mBirthdayText = refs["InputField"].GetComponent<InputField>();
            _mNickname = refs["NicknameFrame"].GetComponent<InputField>();
            _mQtDatePicker = refs["QtDatePicker"].GetComponent<QtDatePicker>();

            EventTriggerListener.Get(refs["Birthday"]).OnClick += Birthday_OnClick;
            EventTriggerListener.Get(refs["BirthdayBtn"]).OnClick += BirthdayBtn_OnClick;
            EventTriggerListener.Get(refs["Btn"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(refs["Nickname"]).OnClick += Nickname_OnClick;
            EventTriggerListener.Get(refs["NickClose"]).OnClick += NickClose_OnClick;
            EventTriggerListener.Get(refs["NickArrow"]).OnClick += NickArrow_OnClick;
        }

        /// <summary>
        /// Unbinds both views after the base cleanup, so they stop tracking their view models once
        /// this screen is cleaned up.
        /// </summary>
        public override void Cleanup()
		{
			base.Cleanup();
			EditPersonalView.Unbind();
			UserIconView.Unbind();
		}

		/// <summary>
		/// Same slide-in as the other screens: hidden, snapped to x = -1000 by a zero-length tween
		/// that calls base.Open on completion, then tweened to x = 0 over 0.35 s.
		/// </summary>
		public override void Open()
        {
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000.0f, 0.0f)
                .OnComplete(() =>
                {
                    base.Open();
                });

            float move_dur = 0.35f;
            _rectTransform.DOAnchorPosX(0.0f, move_dur);
            // RefreshData runs at once, not when the slide-in finishes.
            RefreshData();
        }

        public override void Close()
        {
            float move_dur = 0.35f;
            _rectTransform.DOAnchorPosX(-1000.0f, move_dur)
                .OnComplete(() =>
                {
                    base.Close();
                });
        }
        private void RefreshData()
        {
            EditPersonalView.RefreshData();
        }

        private void Birthday_OnClick(GameObject obj)
        {
            print("点击生日");
            // Only an empty field opens the picker, so a birthday already set cannot be changed
            // here; the picker starts at 1 January 1990.
            if (String.IsNullOrEmpty(_mBirthdayText.text))
            {
                print("没有设置过生日");
                _mQtDatePicker.DefaultDate = new DateTime(1990, 1, 1);
                _mSetBirthday.SetActive(true);
            }
            else
            {
                print("已经设置生日，不可重复设置");
            }

        }

        private void BirthdayBtn_OnClick(GameObject obj)
        {
            // ToShortDateString follows the current culture, so the displayed text can differ by
            // device, while BirthdayData keeps the DateTime itself.
            _mBirthdayText.text = _mQtDatePicker.CurrentDate.ToShortDateString();
            EditPersonalView.PersonalInfo.BirthdayData = _mQtDatePicker.CurrentDate;
            _mSetBirthday.SetActive(false);
        }

        private void Back_OnClick(GameObject obj)
        {
            // Every back click goes through here, so ExecuteChangePersonalInfo runs whether or not
            // anything changed.
            EditPersonalView.ExecuteChangePersonalInfo();
            GuiManager.Instance.Close(this);
        }

        private void Nickname_OnClick(GameObject obj)
        {
            mStartNickname = _mNickname.text;
            _mNickFrame.SetActive(true);
        }

        private void NickClose_OnClick(GameObject obj)
        {
            _mNickname.text = mStartNickname;
            _mNickFrame.SetActive(false);
        }

        private void NickArrow_OnClick(GameObject obj)
        {
            // The limit is in font advance units, not characters: at an advance of 29 per glyph, 8
            // characters give 232 and pass, while 9 give 261 and are rejected.
            var lenth = CalculateLengthOfText(_mNickname.text, _mNickname.textComponent);
            print("当前长度："+ lenth);
            if (lenth > 232)
            {
                // On rejection the frame stays open with the earlier nickname put back.
                _mNickname.text = mStartNickname;
                Toast.Instance.ShowMessage("昵称过长，请重新输入");
                return;
            }
            _mNickFrame.SetActive(false);
        }

        private void NickChanged(string content)
        {
            _mNickname.text = Filtration(content);
        }

        /// <summary>
        /// Removes every match of reg; for example, "a b!c" becomes "abc".
        /// </summary>
        private string Filtration(string content)
        {
            return reg.Replace(content, string.Empty);
        }

        //字符串长度
        private int CalculateLengthOfText(string message, Text tex)
        {
            int totalLength = 0;
            Font myfont = tex.font;
            myfont.RequestCharactersInTexture(message, tex.fontSize, tex.fontStyle);
            CharacterInfo characterInfo = new CharacterInfo();

            char[] arr = message.ToCharArray();

            foreach (char c in arr)
            {
                myfont.GetCharacterInfo(c, out characterInfo, tex.fontSize);
                totalLength += characterInfo.advance;
            }
            return totalLength;
        }
    }
}
