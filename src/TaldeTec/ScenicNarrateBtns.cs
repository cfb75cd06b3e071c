/*
 * Lets four named buttons each open a ScenicNarrateGui panel with a text held for that button.
 * Awake binds the click handlers and the four setters store the texts. Each click passes its
 * stored text and a fixed title to GuiManager, so a setter must run before its button is clicked
 * for the panel to get any content.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;

// 景区部分介绍按钮
namespace TaldeTec {
    public class ScenicNarrateBtns: ScenicNarrateBtnsBase {
        private string _informationContent;

        private string _playTimeContent;
        private string _playDaysContent;
        private string _personalPay;

        /// <summary>
        /// The buttons are found by name through the GameObjectRef on this object, so all four
        /// names must exist there.
        /// </summary>
        public override void Awake() {
            base.Awake();
            var r = GetComponent<FensaBex.TaldeTec.View.GameObjectRef>();
            EventTriggerListener.Get(r["InformationBtn"]).OnClick += InformationBtn_OnClick;
            EventTriggerListener.Get(r["PlayTimeBtn"]).OnClick += PlayTimeBtn_OnClick;
            EventTriggerListener.Get(r["PlayDaysBtn"]).OnClick += PlayDaysBtn_OnClick;
            EventTriggerListener.Get(r["PersonalPayBtn"]).OnClick += PersonalPayBtn_OnClick;
        }

        /// <summary>
        /// This only stores the text; nothing is shown until the information button is clicked.
        /// </summary>
        public void Info(string str) {
            _informationContent = str;
        }

        public void PlayTime(string str) {
            _playTimeContent = str;
        }

        public void PlayDay(string str) {
            _playDaysContent = str;
        }

        public void PersonalPay(string str) {
            _personalPay = str;
        }

        private void InformationBtn_OnClick(GameObject obj) {
            print("概述");
            GuiManager.Instance.Open<ScenicNarrateGui>(_informationContent, "鼓浪屿概述");
        }

        private void PlayTimeBtn_OnClick(GameObject obj) {
            print("游玩时间");
            GuiManager.Instance.Open<ScenicNarrateGui>(_playTimeContent, "推荐旅行时间");
        }

        private void PlayDaysBtn_OnClick(GameObject obj) {
            print("游玩天数");
            GuiManager.Instance.Open<ScenicNarrateGui>(_playDaysContent, "建议游玩天数");
        }

        private void PersonalPayBtn_OnClick(GameObject obj) {
            print("人均消费");
            GuiManager.Instance.Open<ScenicNarrateGui>(_personalPay, "人均消费");
        }
    }
}
