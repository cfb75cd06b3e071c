/*
 * Each test drives the whole app through AppRun: it types and clicks by object path, then runs
 * frames until the text dump from Screen shows the expected object or message. Results are checked
 * on the server through the app's own services, whose tasks the local Await completes by running
 * frames. SMS codes are read back from what the server printed for that number. Each test starts
 * the app without saved data, but AppRun starts the server only once per process, so accounts
 * persist between tests and each test logs in with a number of its own.
 */
using System.IO;
using System.Threading.Tasks;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>
    /// The account screens: the first-login onboarding, passwords and the password login, third-party login and
    /// binding, the one-tap login and logging out, with the checks and messages they rest on.
    /// </summary>
    [FrameLoop]
    public class AccountTests
    {
        /// <summary>
        /// A first login by code for a new number opens the onboarding: a name, an icon and a
        /// closing dialog. Afterwards the name and icon are on the server, and the onboarding is
        /// not shown again.
        /// </summary>
        [Fact]
        public void OnboardingRefusesBadNamesAndStoresNameAndIcon()
        {
            AppRun.StartToLoginScreen();
            // LogInByCode waits only for a non-null code, which is enough here because no code was
            // ever printed for this number.
            AppRun.LogInByCode("13911110003");
            AppRun.RunUntil(() => AppRun.Screen().Contains("FirstLoginDialog/Panel/SetNext"), "the onboarding");
            AppRun.Run("click SetNext");
            AppRun.RunUntil(() => AppRun.Screen().Contains("FirstLoginSetName/Panel/SetName"), "the name step");

            // A refused name leaves the name step open, so the next call types into the same field
            // again; this first case passes a quoted empty argument and expects the empty-name
            // message.
            TypeNameExpecting("\"\"", "昵称不能为空");
            // Seven Chinese characters are fewer than 12 yet still expect the too-long message, so
            // the length the name check counts is not one per character.
            TypeNameExpecting("一二三四五六七", "昵称不能超过12个字符");
            TypeNameExpecting("我是笨蛋", "昵称不能包含敏感词汇");
            // An accepted name appears in a greeting whose rich-text colour tag is part of the
            // screen text, so the match includes the tag.
            TypeNameExpecting("小红", "亲爱的<color=#C96522>小红</color>");

            AppRun.Run("click SetNext");
            AppRun.RunUntil(() => AppRun.Screen().Contains("FirstLoginSetHeader/Panel/Btn"), "the icon step");
            // Head3 is the icon picked here; the RoleId checked on the server below is 3.
            AppRun.Run("click Head3");
            AppRun.Run("click FirstLoginSetHeader/Panel/Btn");
            AppRun.RunUntil(() => AppRun.Screen().Contains("快开启您的快乐之旅吧"), "the last dialog");
            AppRun.Run("click SetNext");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("FirstLogin"), "the end of the onboarding");

            // Await runs frames for up to 10 s, since the service call resumes on the frame loop
            // and would not finish otherwise.
            var info = Await(PersonalInfoService.Instance.GetPersonalInfoNow());
            Assert.Equal("小红", info.Nickname);
            Assert.Equal(3, info.RoleId);
            Assert.True(Await(UserService.Instance.HadUserIcon(info.UserId)));
            AppRun.Run("click UserCenterEntry");
            // The screen dump writes a text as the object path, two spaces and the quoted text.
            AppRun.RunUntil(() => AppRun.Screen().Contains("UserDate/Nickname  \"小红\""), "the name in the user centre");
            Assert.Contains("UserDate/Icon  image", AppRun.Screen());

            // The next start, with the saved token, goes to the main screen without the onboarding.
            AppRun.Start(true);
            AppRun.RunUntil(() => AppRun.Screen().Contains("Main/MainGui"), "the main screen");
            // Three seconds give the onboarding time to open if it were going to, before checking
            // that it did not.
            AppRun.Wait(3f);
            Assert.DoesNotContain("FirstLogin", AppRun.Screen());
        }

        /// <summary>On the login screen: a new SMS code for a number that logged in before, and the main screen.</summary>
        private static void LogInByCodeAgain(string number)
        {
            // SmsCode gives the last code printed for the number, and the earlier login already
            // printed one, so the old code is kept in order to wait for a different one rather
            // than typing the stale code.
            var oldCode = AppRun.SmsCode(number);
            AppRun.Run("type " + AppRun.Number + " " + number);
            AppRun.Run("click LoginByCodeView/GetCode");
            AppRun.RunUntil(() => AppRun.SmsCode(number) != oldCode, "the SMS code");
            AppRun.Run("type " + AppRun.Code + " " + AppRun.SmsCode(number));
            AppRun.Run("click LoginGui/UI/Login");
            // Both conditions are needed: the main screen shown and the login screen gone, as both
            // can be in the dump at once.
            AppRun.RunUntil(() => AppRun.Screen().Contains("Main/MainGui") && !AppRun.Screen().Contains("LoginGui"), "the main screen");
        }

        private static void TypeNameExpecting(string name, string shown)
        {
            AppRun.Run("type FirstLoginSetName/Panel/InputField " + name);
            AppRun.Run("click SetName");
            // Messages get 10 s instead of the 30 s that RunUntil allows by default.
            AppRun.RunUntil(() => AppRun.Screen().Contains(shown), shown, 10f);
        }

        /// <summary>Logged in by code: a password is set, refused, changed, used and reset by SMS.</summary>
        [Fact]
        public void PasswordIsSetChangedUsedAndResetBySms()
        {
            const string number = "13911110004";
            AppRun.StartLoggedIn(number);
            // A code-only account has the default password: the account row offers to set one.
            GuiManager.Instance.Open<PersonalSettingGui>();
            // GuiManager opens the settings without a button press; the wait is for their account
            // row.
            AppRun.RunUntil(() => AppRun.Screen().Contains("PersonalSettingGui/Panel/Account"), "the personal settings");
            // A login by code leaves no password of the user's own, so the account row opens the
            // set-password screen here, not the change screen.
            ClickAndWaitFor("PersonalSettingGui/Panel/Account", "ChangePasswordGui/Panel/Ok");
            AppRun.Run("type ChangePasswordGui/Panel/InputPassword1 abc123");
            AppRun.Run("type ChangePasswordGui/Panel/InputPassword2 abc124");
            // Two different entries are refused and the screen stays open, so only the second
            // field is typed again.
            ClickAndWaitFor("ChangePasswordGui/Panel/Ok", "两次输入的密码不一致");
            AppRun.Run("type ChangePasswordGui/Panel/InputPassword2 abc123");
            ClickAndWaitFor("ChangePasswordGui/Panel/Ok", "设置密码成功");

            // Now it has its own: the account row changes it, with the old one.
            ClickAndWaitFor("PersonalSettingGui/Panel/Account", "AccountSecurityGui/Panel/Ok");
            // A wrong old password with a valid new pair is refused with its own message; only the
            // old field is then corrected.
            AppRun.Run("type AccountSecurityGui/Panel/InputOldPassword wrong12");
            AppRun.Run("type AccountSecurityGui/Panel/InputPassword1 newpw99");
            AppRun.Run("type AccountSecurityGui/Panel/InputPassword2 newpw99");
            ClickAndWaitFor("AccountSecurityGui/Panel/Ok", "原密码错误!");
            AppRun.Run("type AccountSecurityGui/Panel/InputOldPassword abc123");
            ClickAndWaitFor("AccountSecurityGui/Panel/Ok", "修改密码成功!");

            LogOutFromTheSettings();
            // After the change, the old password is refused with the message that names a wrong
            // code; the new one then opens the main screen.
            LogInByPassword(number, "abc123", "验证码错误!");
            LogInByPassword(number, "newpw99", null);

            // Forgotten: the SMS code of a registered number leads to a new password.
            LogOutFromTheSettings();
            AppRun.Run("click LoginGui/UI/ForgetPassword");
            AppRun.RunUntil(() => AppRun.Screen().Contains("ForgetPasswordGui/Panel/Login"), "the forgotten-password screen");
            AppRun.Run("type ForgetPasswordGui/Panel/LoginByCodeView/Number 13911119999");
            // An unregistered number gets the not-registered message, and the next line checks
            // that no code was printed for it.
            ClickAndWaitFor("ForgetPasswordGui/Panel/LoginByCodeView/GetCode", "该手机号未注册!");
            Assert.Null(AppRun.SmsCode("13911119999"));
            // This number already had codes printed by its logins, so the last one is kept and the
            // wait is for a different one.
            var loginCode = AppRun.SmsCode(number);
            AppRun.Run("type ForgetPasswordGui/Panel/LoginByCodeView/Number " + number);
            AppRun.Run("click ForgetPasswordGui/Panel/LoginByCodeView/GetCode");
            AppRun.RunUntil(() => AppRun.SmsCode(number) != loginCode, "the SMS code");
            AppRun.Run("type ForgetPasswordGui/Panel/LoginByCodeView/Code " + AppRun.SmsCode(number));
            // A right code on this screen opens the set-password screen rather than logging in.
            ClickAndWaitFor("ForgetPasswordGui/Panel/Login", "SetPasswordGui/Panel/Ok");
            AppRun.Run("type SetPasswordGui/Panel/InputPassword1 reset99");
            AppRun.Run("type SetPasswordGui/Panel/InputPassword2 reset99");
            AppRun.Run("click SetPasswordGui/Panel/Ok");
            // Setting the new password returns to the login screen, not to the main one.
            AppRun.RunUntil(() => AppRun.Screen().Contains("LoginGui/UI/Login") && !AppRun.Screen().Contains("SetPasswordGui"), "the login screen");
            LogInByPassword(number, "reset99", null);
        }

        private static void ClickAndWaitFor(string path, string shown)
        {
            AppRun.Run("click " + path);
            // The 10 s limit applies; on failure, RunUntil's message carries the whole screen
            // dump.
            AppRun.RunUntil(() => AppRun.Screen().Contains(shown), shown, 10f);
        }

        /// <summary>Settings, log out, confirm: the login screen comes back and the token is gone.</summary>
        private static void LogOutFromTheSettings()
        {
            GuiManager.Instance.Open<UserSettingGui>();
            AppRun.RunUntil(() => AppRun.Screen().Contains("UserSettingGui/Logout"), "the settings");
            AppRun.Run("click UserSettingGui/Logout");
            AppRun.Run("click UserSettingGui/LogoutConfirmPanel/Confirm");
            AppRun.RunUntil(() => AppRun.Screen().Contains("LoginGui/UI/Login") && !AppRun.Screen().Contains("Main/MainGui"), "the login screen");
            // Logging out clears the login state in UserService as well as changing the screens.
            Assert.False(UserService.Instance.IsLogin());
        }

        /// <summary>The password login; refused shows that message, else the main screen opens.</summary>
        private static void LogInByPassword(string number, string password, string refused)
        {
            // LoginMethod is clicked only while the password field is absent, so a login screen
            // already in password mode, as on the second call here, is left as it is.
            if (!AppRun.Screen().Contains("LoginView/Password"))
                AppRun.Run("click LoginGui/UI/LoginMethod");
            AppRun.Run("type " + AppRun.Number + " " + number);
            AppRun.Run("type LoginView/Password " + password);
            AppRun.Run("click LoginGui/UI/Login");
            // A null message means the password is expected to work and the main screen to open.
            if (refused != null)
                AppRun.RunUntil(() => AppRun.Screen().Contains(refused), refused, 10f);
            else
                AppRun.RunUntil(() => AppRun.Screen().Contains("Main/MainGui") && !AppRun.Screen().Contains("LoginGui"), "the main screen");
        }

        /// <summary>
        /// The WX login: cancelled and failed answers do nothing, a successful one asks once for a
        /// phone number, and later logins go straight in.
        /// </summary>
        [Fact]
        public void ThirdPartyLoginBindsAPhoneOnceThenGoesStraightIn()
        {
            AppRun.StartToLoginScreen();
            try
            {
                // The share-answer command sets the answer the next WX login gets; neither cancel
                // nor fail may open the phone binding or log in.
                foreach (var answer in new[] { "cancel", "fail" })
                {
                    AppRun.Run("share-answer " + answer);
                    AppRun.Run("click LoginGui/ThirdLoginGui(Clone)/WX");
                    AppRun.Wait(1f);
                    Assert.DoesNotContain("BindPhoneGui", AppRun.Screen());
                    Assert.False(UserService.Instance.IsLogin());
                }
            }
            finally
            {
                // The success answer is set back in finally, so the rest of this test and later
                // starts get it even when an assertion above fails.
                AppRun.Run("share-answer success");
            }

            AppRun.Run("click LoginGui/ThirdLoginGui(Clone)/WX");
            AppRun.RunUntil(() => AppRun.Screen().Contains("BindPhoneGui/Panel/Login"), "the phone binding");
            AppRun.Run("type BindPhoneGui/Panel/LoginByCodeView/Number 13911110005");
            AppRun.Run("click BindPhoneGui/Panel/LoginByCodeView/GetCode");
            // A non-null code is enough here, as no code was printed for this number before.
            AppRun.RunUntil(() => AppRun.SmsCode("13911110005") != null, "the SMS code");
            AppRun.Run("type BindPhoneGui/Panel/LoginByCodeView/Code " + AppRun.SmsCode("13911110005"));
            AppRun.Run("click BindPhoneGui/Panel/Login");
            AppRun.RunUntil(() => AppRun.Screen().Contains("Main/MainGui") && !AppRun.Screen().Contains("BindPhoneGui"), "the main screen");

            LogOutFromTheSettings();
            AppRun.Run("click LoginGui/ThirdLoginGui(Clone)/WX");
            // The second WX login, now tied to the bound number, opens the main screen without the
            // binding, and UserName is that number.
            AppRun.RunUntil(() => UserService.Instance.IsLogin() && AppRun.Screen().Contains("Main/MainGui"), "the main screen");
            Assert.DoesNotContain("BindPhoneGui", AppRun.Screen());
            Assert.Equal("13911110005", UserService.Instance.UserName);

            // Another number is bound by its SMS code.
            GuiManager.Instance.Open<BinddingNumberGui>();
            AppRun.RunUntil(() => AppRun.Screen().Contains("BinddingNumberGui/Panel/Ok"), "the number binding");
            AppRun.Run("type BinddingNumberGui/Panel/Number 13911110055");
            AppRun.Run("click BinddingNumberGui/Panel/GetCode");
            AppRun.RunUntil(() => AppRun.SmsCode("13911110055") != null, "the SMS code");
            AppRun.Run("type BinddingNumberGui/Panel/Code " + AppRun.SmsCode("13911110055"));
            AppRun.Run("click BinddingNumberGui/Panel/Ok");
            AppRun.Wait(1f);
            // No message object on the binding screen after a second means the binding was not
            // refused.
            Assert.DoesNotContain("BinddingNumberGui/Panel/Message", AppRun.Screen());
            // The server now knows the second number too.
            Assert.True(Await(UserService.Instance.GetIsCellPhoneNumberExist("13911110055")));
        }

        [Fact]
        public void OneTapLoginShowsTheDevicesNumberAndLogsIn()
        {
            AppRun.StartToLoginScreen();
            // The phone-number command sets the number the device reports; the one-tap screen
            // shows it before logging in with it.
            AppRun.Run("phone-number 13911110006");
            AppRun.Run("click LoginGui/UI/OneLogin");
            AppRun.RunUntil(() => AppRun.Screen().Contains("OneLoginGui/Panel/Numberholder  \"13911110006\""), "the device's number");
            AppRun.Run("click OneLoginGui/Panel/Login");
            AppRun.RunUntil(() => AppRun.Screen().Contains("Main/MainGui") && !AppRun.Screen().Contains("OneLoginGui"), "the main screen");
            Assert.Equal("13911110006", UserService.Instance.UserName);
        }

        /// <summary>Logged in: the account-problem page logs out; the token is gone and a code login works again.</summary>
        [Fact]
        public void LogoutFromTheAccountProblemPageForgetsTheToken()
        {
            AppRun.StartLoggedIn("13911110007");
            GuiManager.Instance.Open<AccountProblemGui>();
            AppRun.RunUntil(() => AppRun.Screen().Contains("AccountProblemGui/Logout"), "the account-problem page");
            AppRun.Run("click AccountProblemGui/Logout");
            AppRun.RunUntil(() => AppRun.Screen().Contains("LogoutGui/Arrow"), "the logout page");
            AppRun.Run("click LogoutGui/Arrow");
            AppRun.Wait(1f);
            // One second after the arrow is clicked, the login state is cleared and the main
            // screen is gone.
            Assert.False(UserService.Instance.IsLogin());
            Assert.DoesNotContain("Main/MainGui", AppRun.Screen());
            // The saved token is gone, so the next start shows the login screen.
            var saved = File.ReadAllText(Path.Combine(AppRun.DataFolder, "UserData", "SettingData.json"));
            // The settings file keeps the token as an empty string, not the old token.
            Assert.Contains("\"Token\":\"\"", saved);

            // The login screen is opened through GuiManager, and the wait is for its login button.
            GuiManager.Instance.Open<LoginGui>();
            AppRun.RunUntil(() => AppRun.Screen().Contains("LoginGui/UI/Login"), "the login screen");
            // StartLoggedIn already printed a code for this number, so LogInByCodeAgain waits for
            // a new one.
            LogInByCodeAgain("13911110007");
        }

        /// <summary>Runs frames until the app's call has its answer.</summary>
        private static T Await<T>(Task<T> task)
        {
            // The answer gets 10 s here; once the task is completed, Result does not block, and a
            // faulted task throws from it.
            AppRun.RunUntil(() => task.IsCompleted, "the server's answer", 10f);
            return task.Result;
        }
    }
}
