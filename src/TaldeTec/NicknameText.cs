/*
 * Shows or clears a nickname on the UI Text component that Awake fetches from the same GameObject.
 * Both methods rely on Awake having run first and on that Text component existing, since mNickname
 * is otherwise null.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Views;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class NicknameText : NicknameTextBase
    {
        private Text mNickname;

        public override void Awake()
        {
            base.Awake();
            this.mNickname = this.GetComponent<Text>();
        }

        public void ShowNickname(string nickname)
        {
            mNickname.text = nickname;
        }

        public void ClearNickname()
        {
            this.mNickname.text = string.Empty;
        }
    }
}
