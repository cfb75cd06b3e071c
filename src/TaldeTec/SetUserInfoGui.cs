/*
 * Edits the user's profile in two frames that replace each other: the main frame for signature and
 * icon, and a nickname frame. NameBtn switches to the nickname frame and remembers the current
 * text so NicknameClose can restore it. NicknameBtn asks GradeService, applies the length rule and
 * the word filter, and then saves through EditPersonalInfoView. Saving the main frame validates
 * the signature, commits both views and closes the panel. Open refreshes both views and Cleanup
 * unbinds them.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SetUserInfoGui:BaseGui
    {
        public EditPersonalInfoView EditPersonalView;
        public UserIconView UserIconView;

        private GameObject _frame;
        private GameObject _nicknameFrame;
        /// <summary>
        /// Nickname text captured when the nickname frame opens and written back on cancel, so
        /// abandoned edits are discarded.
        /// </summary>
        private string _startNickname;
        
        private InputField _nicknameField;
        private InputField _signatureField;

        public SetUserInfoGui()
        {
        }

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();

            _frame = refs["Frame"];
            _nicknameFrame = refs["NicknameFrame"];
            _nicknameField = refs["NicknameInputField"].GetComponent<InputField>();
            _signatureField = refs["Signature"].GetComponent<InputField>();
            
            EventTriggerListener.Get(refs["Close"]).OnClick += Close_OnClick;
            EventTriggerListener.Get(refs["SetUserInfoBtn"]).OnClick += SetUserInfoBtn_OnClick;
            
            EventTriggerListener.Get(refs["NameBtn"]).OnClick += NameBtn_OnClick;
            EventTriggerListener.Get(refs["NicknameClose"]).OnClick += NicknameClose_OnClick;
            EventTriggerListener.Get(refs["NicknameBtn"]).OnClick += NicknameBtn_OnClick;
        }

        private void Close_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        public override void Cleanup()
        {
            base.Cleanup();
            
            EditPersonalView.Unbind();
            UserIconView.Unbind();
        }
        
         public override void Open()
        {
            base.Open();
            EditPersonalView.RefreshData();
            UserIconView.RefreshData();
        }

        private void NameBtn_OnClick(GameObject obj)
        {
            _nicknameFrame.SetActive(true);
            _frame.SetActive(false);
            // Captured before any typing, so cancel restores the value shown when the frame
            // opened.
            _startNickname = _nicknameField.text;
        }
        
        private void NicknameClose_OnClick(GameObject obj)
        {
            _nicknameField.text = _startNickname;
            _nicknameFrame.SetActive(false);
            _frame.SetActive(true);
        }

        private void SetUserInfoBtn_OnClick(GameObject obj)
        {
            // A true result from the filter means the signature holds a blocked word, and nothing
            // is saved.
            if (FilterHelp.Instance.OnValueChanged(_signatureField.text))
            {
                Toast.Instance.ShowMessage("个性签名不能包含敏感词汇");
                return;
            }

            // Length counts string characters (UTF-16 code units): 30 passes and 31 fails,
            // whatever the script.
            if (_signatureField.text.Length > 30)
            {
                Toast.Instance.ShowMessage("个性签名不能超过30字符");
                return;
            }
            // The personal info is committed before the icon, and the panel closes without waiting
            // for either.
            EditPersonalView.ExecuteChangePersonalInfo();
            UserIconView.ExecuteSetUserIcon();
            GuiManager.Instance.Close(this);
        }

        private async void NicknameBtn_OnClick(GameObject obj)
        {
            // When the service returns false, no local check runs and only a toast is shown.
            if (await GradeService.Instance.GetIsCanChangeNickname())
            {
                    string str = _nicknameField.text;
                    // Here the length rule is checked before the word filter, the reverse of the
                    // signature order.
                    if (SetNickname(str))
                    {
                        if (FilterHelp.Instance.OnValueChanged(str))
                        {
                            Toast.Instance.ShowMessage("昵称不能包含敏感词汇");
                            return;
                        }
                        // The nickname frame closes only on success; on any failure it stays open
                        // with the typed text.
                        EditPersonalView.ExecuteChangePersonalInfo();
                        _nicknameFrame.SetActive(false);
                        _frame.SetActive(true);
                    }
                    else
                    {
                        Toast.Instance.ShowMessage("昵称不能超过12个字符");
                    }
            }
            else
            {
                Toast.Instance.ShowMessage("神奇币不够");
            }
            
        }

        /// <summary>
        /// Returns whether the nickname fits a 12-unit budget in which each char up to 127 costs 1
        /// and every other UTF-16 unit costs 2. The UTF-16 byte count gives 2 per unit, and one is
        /// then subtracted per char up to 127. For three ASCII letters plus two CJK characters, 10
        /// bytes minus 3 gives 7, which passes. Twelve ASCII letters give 12 and pass, but seven
        /// CJK characters give 14 and fail. An empty string gives 0 and passes.
        /// </summary>
        private bool SetNickname(string n)
        {
            int byteCount = System.Text.Encoding.Unicode.GetByteCount(n);
            int x = 0;
            int cnum = 0;
            for (int i = 0; i < n.Length; i++)
            {
                if (n[i] > 127)
                    x++;
                else
                    cnum++;
            }
            print(n + " 字节 " + (byteCount - cnum));
            if (byteCount - cnum <= 12)
                return true;
            return false;
        }
    }
}
