/*
 * Drives the phone-number login dialog: it checks a phone number plus either a password or a
 * verification code, blocks every attempt until the agreement is accepted, and passes the request
 * itself to child view components. Opening runs in stages. SetArgs creates the login effect GUI
 * once. On a first entry it plays that GUI's opening animation, whose end callback reveals the
 * form; on later entries it shows the form at once, and revealing the form also builds the
 * third-party login panel and the agreement GUI. Results arrive as LoginEvent messages, and on
 * success MainGui opens and, two seconds after the form is hidden, the effect camera turns off and
 * LoginAnimaEndEvent is published.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    /// <summary>
    ///     登录对话框
    /// </summary>
    public class LoginGui : BaseGui
    {
        private RestService _restService;
        public LoginView LoginView;
        private readonly Regex _reg = new Regex(@"[\u4e00-\u9fa5]+");
        /// <summary>
        /// ASCII and full-width punctuation, plus the space character, which MyValidate also
        /// rejects in the password field.
        /// </summary>
        private readonly Regex _reg2 = new Regex(@"[`~!@#$^&*()=|{}':;',\[\].<>/?~！@#￥……&*（）——|{}【】‘；：”“'。，、？ ]");

        /// <summary>
        ///     验证码输入框
        /// </summary>
        private InputField _inputCode;

        /// <summary>
        ///     账号输入框
        /// </summary>
        private InputField _inputNumber;

        /// <summary>
        ///     密码输入框
        /// </summary>
        private InputField _inputPassword;

        /// <summary>
        /// 登录按钮
        /// </summary>
        private GameObject _loginBtnGo;

        /// <summary>
        ///     登录方式按钮
        /// </summary>
        private Toggle _loginMethodToggle;

        /// <summary>
        ///     登录界面窗口
        /// </summary>
        private LoginView _loginView;
        /// <summary>
        /// Child view that sends the verification-code request when LoginByCode calls it.
        /// </summary>
        private LoginByCodeView _loginByCodeView;

        /// <summary>
        ///     返回按钮
        /// </summary>
        private GameObject _closeObj;

        private GameObject _oneLoginBtn;

        private bool isGuide;

        public override void Init()
        {
            base.Init();
            IsMark = false;
            CameraDeviceHelper.Instance.CloseCameraDevice();
            VuforiaInit.Instance.DisableVuforia();
            GameObjectRef GameObjectRef = GetComponent<GameObjectRef>();
            _inputNumber = GameObjectRef["Number"].GetComponent<InputField>();
            _inputCode = GameObjectRef["Code"].GetComponent<InputField>();
            _inputPassword = GameObjectRef["Password"].GetComponent<InputField>();
            _loginBtnGo = GameObjectRef["Login"];
            _closeObj = GameObjectRef["Back"];
            // _closeObj is assigned on the line above because HideClose dereferences it; swapping
            // the two lines would throw on a null reference.
            HideClose();
            _oneLoginBtn = GameObjectRef["OneLogin"];
            EventTriggerListener.Get(_oneLoginBtn).OnClick += OneLogin_OnClick;
            _loginMethodToggle = GameObjectRef["LoginMethod"].GetComponent<Toggle>();
            // The listener runs only when the toggle value changes, so the two fields start with
            // whatever visibility the scene gives them. When isOn is true the password field
            // shows, which matches Login_OnClick choosing password login.
            _loginMethodToggle.onValueChanged.AddListener(isPassword =>
            {
                _inputPassword.gameObject.SetActive(isPassword);
                _inputCode.gameObject.SetActive(!isPassword);
            });
            EventTriggerListener.Get(GameObjectRef["Back"]).OnClick += Close_OnClick;
            EventTriggerListener.Get(_loginBtnGo).OnClick += Login_OnClick;
            EventTriggerListener.Get(GameObjectRef["ForgetPassword"]).OnClick += ForgetPassword_OnClick;
            // Every character typed into the password field passes through MyValidate, and a
            // returned '\0' makes the InputField drop that character.
            _inputPassword.onValidateInput += delegate (string input, int charIndex, char addedChar)
            {
                return MyValidate(addedChar);
            };
            _loginView = GetComponentInChildren<LoginView>();
            _loginByCodeView = GetComponentInChildren<LoginByCodeView>();
            // LoginEvent messages are routed to HandleOnLoginEvent, and DisposeWith ties the
            // subscription to this GUI's lifetime.
            OnEvent<LoginEvent>().Subscribe(HandleOnLoginEvent).DisposeWith(this);
            _restService = uFrameKernel.Container.Resolve<RestService>();
            // The form container starts hidden, and StartLogiAnima or OnLoginEffectEnd reveals it
            // once the entry animation allows.
            _ui = GameObjectRef["UI"];
            _ui.SetActive(false);
        }

        LoginDocGui _agreeGui;
        LoginEffectGui _loginEffectGui;
        private GameObject _ui;
        public override async void SetArgs()
        {
            base.SetArgs();
            // Each time arguments arrive, the agreement flag is set to accepted and the code-login
            // busy flag is cleared.
            isAgree = true;
            loading = false;

            // When present, args[0] pre-fills the phone number; an argument that is not a string
            // gives null through the as cast.
            if (args.Length > 0)
                _inputNumber.text = args[0] as string;

            // The effect GUI must exist before StartLogiAnima runs, because that method calls its
            // animation methods directly.
            await UpdateOtherAnimation();
            StartLogiAnima();
        }


        public override void Open()
        {
            base.Open();
            LoginView.OpenReset();
        }

        /// <summary>
        /// 登录动画
        /// </summary>
        async void StartLogiAnima()
        {
            // Hides the GuiManager's first child and puts the login effect camera at depth 2;
            // Close shows the child again, and CloseUI later changes the depth to 4.
            GuiManager.Instance.transform.GetChild(0).gameObject.SetActive(false);
            CameraHelper.Instance.LoginEffectCamera.gameObject.SetActive(true);
            CameraHelper.Instance.LoginEffectCamera.depth = 2;
            // On a first entry the form stays hidden while the opening animation plays, and
            // OnLoginEffectEnd shows it through EndAction. Later entries play the circle animation
            // and show the form here.
            if (!SettingService.Instance.IsNotFirstEnter)
            {
                _ui.SetActive(false);
                _loginEffectGui.OpenAnimation();
                return;
            }
            _loginEffectGui.CircleAnimation();
            _ui.SetActive(true);
            await UpdateOtherUI();
        }

        /// <summary>
        /// 实例化登录动画
        /// </summary>
        /// <returns></returns>
        async Task<LoginEffectGui> UpdateOtherAnimation()
        {
            // The effect GUI is created only on the first call and then cached, so EndAction gets
            // its handler once even when SetArgs runs again.
            if (_loginEffectGui == null)
            {
                _loginEffectGui = await GuiManager.Instance.CreateUIGameObject<LoginEffectGui>(transform, true);
                _loginEffectGui.Init();
                _loginEffectGui.EndAction += OnLoginEffectEnd;
            }
            return _loginEffectGui;
        }

        /// <summary>
        /// 登录动画结束后显示界面
        /// </summary>
        async void OnLoginEffectEnd()
        {
            _ui.SetActive(true);
            await UpdateOtherUI();
        }

        /// <summary>
        /// Each call makes a fresh copy of the ThirdLoginGui template under this transform and a
        /// new agreement GUI whose callback updates isAgree.
        /// </summary>
        async Task UpdateOtherUI()
        {
            GameObjectRef GameObjectRef = GetComponent<GameObjectRef>();
            _thirdLoginGui = Instantiate(GameObjectRef["ThirdLoginGui"]);
            _thirdLoginGui.transform.SetParent(transform, false);

            _agreeGui = await GuiManager.Instance.CreateUIGameObject<LoginDocGui>(transform, true);
            _agreeGui.loginAgree = OnLoginAgree;
        }

        private void OnLoginAgree(bool isAgree)
        {
            // Stores the choice that Login_OnClick checks and also publishes it as a
            // LoginAgreeEvent.
            this.isAgree = isAgree;
            Publish(new LoginAgreeEvent
            {
                IsAgree = isAgree
            });
        }

        /// <summary>
        ///     隐藏返回按钮
        /// </summary>
        public void HideClose()
        {
            _closeObj.SetActive(false);
        }

        public override void Close()
        {
            base.Close();
            // Undoes the setup done in StartLogiAnima by showing the GuiManager's first child
            // again and switching the effect camera off before this GUI is released.
            GuiManager.Instance.transform.GetChild(0).gameObject.SetActive(true);
            CameraHelper.Instance.LoginEffectCamera.gameObject.SetActive(false);
            GuiManager.Instance.ReleaseGui(this);
            // The back button hidden by HideClose is shown again after LoginView.StartAction.
            LoginView.StartAction();
            _closeObj.SetActive(true);
        }
        GameObject _thirdLoginGui;
        private void CloseUI()
        {
            // Runs only after MainGui has finished opening. It puts the effect camera at depth 4,
            // hides the form, the third-party panel and the agreement GUI, and calls EndEvent two
            // seconds later.
            CameraHelper.Instance.LoginEffectCamera.depth = 4;
            _ui.SetActive(false);
            _thirdLoginGui.SetActive(false);
            _agreeGui.gameObject.SetActive(false);
            Tools.Delay(2f, EndEvent, gameObject);
        }

        private void EndEvent()
        {
            // Switches the effect camera off and then publishes LoginAnimaEndEvent.
            CameraHelper.Instance.LoginEffectCamera.gameObject.SetActive(false);
            Publish(new LoginAnimaEndEvent());
        }

        private void Close_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void ForgetPassword_OnClick(GameObject obj)
        {
            print("忘记密码");
            GuiManager.Instance.Open<ForgetPasswordGui>();
        }

        private void OneLogin_OnClick(GameObject obj)
        {
            // Opens OneLoginGui first and only then closes this dialog.
            GuiManager.Instance.Open<OneLoginGui>();
            GuiManager.Instance.Close(this);
        }

        /// <summary>
        /// Button presses are ignored until the terms are accepted. The login method toggle picks
        /// password or code login.
        /// </summary>
        private void Login_OnClick(GameObject obj)
        {
            if (isAgree)
            {
                if (_loginMethodToggle.isOn)
                    LoginByPassword();
                else
                    LoginByCode();
            }
            else
            {
                Toast.Instance.ShowMessage("请先同意《服务协议》和《隐私协议》");
            }
        }

        private void LoginByPassword()
        {
            var number = _inputNumber.text;
            var password = _inputPassword.text;
            // The checks run in order: empty fields first, then the phone format. Only input that
            // passes both reaches the view's ExecuteLogin.
            if (string.IsNullOrEmpty(number) || string.IsNullOrEmpty(password))
            {
                Toast.Instance.ShowMessage("手机号或者密码不能为空");
            }
            else if (!VerifyCellphoneNum(number))
            {
                Toast.Instance.ShowMessage("手机号码规范不符合");
            }
            else
            {
                _loginView.Login.ExecuteLogin();
            }
        }

        private void LoginByCode()
        {
            var account = _inputNumber.text;
            var code = _inputCode.text;
            // Applies the same empty-field and phone-format checks as password login, using the
            // verification code in place of the password.
            if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(code))
            {
                Toast.Instance.ShowMessage("手机号或者验证码不能为空");
            }
            else if (!VerifyCellphoneNum(account))
            {
                Toast.Instance.ShowMessage("手机号码规范不符合");
            }
            else if (!loading)
            {
                if (!UserService.Instance.IsLogin())
                {
                    loading = true;
                    _loginByCodeView.LoginByCode.ExecuteLoginByCode();
                }
            }
        }

        private void Conncet(bool obj)
        {
            loading = false;
        }

        /// <summary>
        ///     校验手机号
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool VerifyCellphoneNum(string input)
        {
            // Requires exactly eleven characters: a 1, one character from the bracket class, a
            // digit, then eight more digits. For example, 13812345678 matches, while 1381234567
            // (ten digits) and 23812345678 do not.
            return Regex.IsMatch(input, @"^1[3|4|5|6|7|8|9][0-9]\d{8}$");
        }

        /// <summary>
        ///     正则匹配特殊字符
        /// </summary>
        /// <param name="charToValidate"></param>
        /// <returns></returns>
        private char MyValidate(char charToValidate)
        {
            // For example, 'a' comes back unchanged, while a Chinese character or '@' becomes '\0'
            // and is not inserted.
            if (_reg.IsMatch(charToValidate.ToString()))
            {
                return '\0';
            }
            if (_reg2.IsMatch(charToValidate.ToString()))
            {
                return '\0';
            }
            return charToValidate;
        }

        private bool isAgree;
        private bool loading;

        /// <summary>
        ///     处理登录事件
        /// </summary>
        /// <param name="evt"></param>
        private async void HandleOnLoginEvent(LoginEvent evt)
        {
            // Handles only unspecified, password, verification-code and WeChat logins; OneLogin
            // results are left to OneLoginGui. Events that arrive while this GUI is closed are
            // dropped.
            if ((LoginMethod)evt.Method == LoginMethod.None || (LoginMethod)evt.Method == LoginMethod.Password || (LoginMethod)evt.Method == LoginMethod.VerifyCode || (LoginMethod)evt.Method == LoginMethod.WeChat)
            {
                if (!IsOpened)
                {
                    return;
                }
                if (evt.IsSuccess)
                {
                    // Starts the main animation on the effect GUI before the success toast and the
                    // MainGui load.
                    _loginEffectGui.LoadMainAnimation();
                    LoginSuccess();
                }
                else
                {
                    // Clearing loading lets the user submit a code login again after any failure.
                    loading = false;
                    // Code 9 shows the rate-limit message. Any other failure, including one from
                    // password login, shows the wrong-verification-code message.
                    if (evt.Code == 9)
                    {
                        Toast.Instance.ShowMessage("登录频繁,请稍后再试!");

                    }
                    else
                    {
                        Toast.Instance.ShowMessage("验证码错误!");
                    }
                }
            }
        }
        async void LoginSuccess()
        {
            Toast.Instance.ShowMessage("登录成功!");
            // CloseUI runs only once MainGui has finished opening.
            var mainGui = await GuiManager.Instance.OpenAsync<MainGui>();
            CloseUI();
        }

    }
}
