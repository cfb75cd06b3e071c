/*
 * Shows a place introduction that switches between a form cut to three lines and the full text.
 * OnEnable calls Init, which finds the child Text, button label and arrow by path, so UpdateIntro
 * must come after it. UpdateIntro stores the text and calls OnClickIntro, which the AllIntroBtn
 * command also calls. Each call renders according to isOpen, flips isOpen, and sets the height to
 * the text's preferred height plus 100.
 */
using FensaBex.Common;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PDIntroItem : PDIntroItemBase
    {
        private UnityEngine.UI.Text introText;
        private bool isOpen;
        private string intro;
        private GameObject arrow;
        private Text btnText;

        public override void Awake()
        {
            base.Awake();
        }

        public void OnEnable()
        {
            Init();
        }

        public void OnDisable()
        {
            introText.text = string.Empty;
            btnText.text = "展示全部";
            isOpen = false;
        }

        public void Init()
        {
            isOpen = false;
            // The child paths "Intro", "IntroBtn/All" and "IntroBtn/bg" must exist, or Find
            // returns null and GetComponent throws.
            introText = transform.Find("Intro").GetComponent<Text>();
            btnText = transform.Find("IntroBtn/All").GetComponent<Text>();
            arrow = transform.Find("IntroBtn/bg").gameObject;
        }

        public float GetHeight()
        {
            return 159;
        }

        public override void Bind(ViewBase view)
        {
            base.Bind(view);

            ViewBindings.BindCommandExecuted<AllIntroBtnCommand>(View, PlaceDetailInfo.AllIntroBtn, p =>
            {
                OnClickIntro();
            });
        }

        public void UpdateIntro(string text)
        {
            intro = text;
            // isOpen is false after Init, so the first render is the shortened form.
            OnClickIntro();
        }

        public void OnClickIntro()
        {
            introText.text = intro;
            if (!isOpen)
            {
                if (introText.GetLineCount(intro) > 3)
                {
                    string text = introText.GetLineText(intro, 3);
                    // Removes the last 8 characters of the three-line text and adds four dots. For
                    // example, 100 characters become the first 92 plus "....".
                    introText.text = text.Substring(0, text.Length - 8) + "....";
                }
                else
                {
                    introText.text = intro;
                }
                arrow.transform.localScale = new Vector3(1, 1, 1);
                btnText.text = "展示全部";
            }
            else
            {
                introText.text = intro;
                // A y scale of -1 flips the arrow vertically, and 1 restores it, so its direction
                // matches the current state.
                arrow.transform.localScale = new Vector3(1, -1, 1);
                btnText.text = "收起全部";
            }
            // After a shortened render, isOpen becomes true, so the next call shows the full text,
            // and the other way round.
            isOpen = !isOpen;

            var height = transform.GetComponent<RectTransform>().sizeDelta;
            // For example, a preferred text height of 60 gives a height of 160.
            var v = new Vector2(height.x, introText.preferredHeight + 100);
            if (transform == null && gameObject.activeSelf)
            {
                return;
            }
            transform.GetComponent<RectTransform>().sizeDelta = v;
        }
    }
}
