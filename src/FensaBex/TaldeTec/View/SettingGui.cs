/*
 * Wires the controls of a settings screen to click handlers and tints the two gender choices.
 * Awake calls Init, which finds each element by name in a GameObjectRef and attaches a listener
 * through EventTriggerListener. Most handlers only write a log line. The boy and girl handlers
 * highlight the chosen image and gray out the other one.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class SettingGui : BaseGui
    {
        private Image boy;
        private Image girl;
        /// <summary>
        /// Gray marks the option that is not chosen; green marks boy and red marks girl when
        /// chosen.
        /// </summary>
        private readonly Color32 gray = new Color32(94, 87, 71, 255);
        private readonly Color32 green = new Color32(92, 166, 97, 255);
        private readonly Color32 red = new Color32(248, 159, 120, 255);

        /// <summary>
        /// Init runs in Awake, so the clicks are wired before the screen's first frame.
        /// </summary>
        private void Awake()
        {
            Init();
        }

        /// <summary>
        /// Every key looked up here must exist in the GameObjectRef. Boy and Girl must also carry
        /// an Image, because they serve both as images and as click targets.
        /// </summary>
        public override void Init()
        {
            var refs = GetComponent<GameObjectRef>();
            boy = refs["Boy"].GetComponent<Image>();
            girl = refs["Girl"].GetComponent<Image>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(refs["Icon"]).OnClick += Icon_OnClick;
            EventTriggerListener.Get(refs["Name"]).OnClick += Name_OnClick;
            EventTriggerListener.Get(refs["Sex"]).OnClick += SexClick;
            EventTriggerListener.Get(refs["Birthday"]).OnClick += Birthday_OnClick;
            EventTriggerListener.Get(refs["PasswordSet"]).OnClick += PasswordSet_OnClick;
            EventTriggerListener.Get(refs["BlinddingID"]).OnClick += BlinddingID_OnClick;
            EventTriggerListener.Get(refs["Quit"]).OnClick += Quit_OnClick;
            EventTriggerListener.Get(refs["Boy"]).OnClick += Boy_OnClick;
            EventTriggerListener.Get(refs["Girl"]).OnClick += Girl_OnClick;
        }

        /// <summary>
        /// This handler and the others down to Quit_OnClick only write a log line; none of them
        /// changes any state.
        /// </summary>
        private void Back_OnClick(GameObject obj)
        {
            Debug.Log("关闭界面");
        }

        private void Icon_OnClick(GameObject obj)
        {
            Debug.Log("点击头像");
        }

        private void Name_OnClick(GameObject obj)
        {
            Debug.Log("修改昵称");
        }

        private void SexClick(GameObject obj)
        {
            Debug.Log("修改性别");
        }


        private void Birthday_OnClick(GameObject obj)
        {
            Debug.Log("修改生日");
        }

        private void PasswordSet_OnClick(GameObject obj)
        {
            Debug.Log("设置密码");
        }

        private void BlinddingID_OnClick(GameObject obj)
        {
            Debug.Log("绑定账号");
        }

        private void Quit_OnClick(GameObject obj)
        {
            Debug.Log("退出登录");
        }

        /// <summary>
        /// Choosing boy turns its image green and the girl image gray; choosing it again sets the
        /// same colors.
        /// </summary>
        private void Boy_OnClick(GameObject obj)
        {
            boy.color = green;
            girl.color = gray;
        }

        /// <summary>
        /// Mirrors Boy_OnClick, with red for the chosen girl image.
        /// </summary>
        private void Girl_OnClick(GameObject obj)
        {
            girl.color = red;
            boy.color = gray;
        }
    }
}
