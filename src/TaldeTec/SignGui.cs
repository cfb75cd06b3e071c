/*
 * A sign-in confirmation popup: SetData fills the grade text and a line with the streak day and
 * the next value, and the confirm button closes the popup, then publishes ClickSignEvent for other
 * code to perform the sign-in.
 */
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SignGui:BaseGui
    {
        private Text _grade;
        private Text _nextSign;
        
        public SignGui()
        {
            
        }

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["SignBtn"]).OnClick += SignBtn_OnClick;
            _grade = refs["Grade"].GetComponent<Text>();
            _nextSign = refs["NextSign"].GetComponent<Text>();
        }

        public void SetData(int index)
        {
            // index is zero-based, so index 0 is day 1 and shows 3 with next 5; index 5 shows 23
            // with next 29; from index 6 on, both values are 29.
            _grade.text = SignGrade(index+1).ToString();
            int nextSign = SignGrade(index + 2);
            _nextSign.text = $"已连续签到{index + 1}天下次签到{nextSign}";
        }

        private void SignBtn_OnClick(GameObject obj)
        {
            print("确认签到");
            // The popup is closed before ClickSignEvent is published.
            GuiManager.Instance.Close(this);
            ClickSign();
        }
        private void ClickSign()
        {
            Publish<ClickSignEvent>(new ClickSignEvent());
        }

        /// <summary>
        /// Maps streak days 1 to 6 to 3, 5, 8, 12, 17 and 23; any other n, including 0 or a
        /// negative, gives 29.
        /// </summary>
        private int SignGrade(int n)
        {
            if(n==1)return 3;
            if(n==2)return 5;
            if(n==3)return 8;
            if(n==4)return 12;
            if(n==5)return 17;
            if(n==6)return 23;
            return 29;
        }
        
    }
}
