/*
 * Checks start-up and SMS-code login: reaching the login screen, a code login followed by a
 * restart that reuses the saved token, refused logins shown through toasts, no code for a
 * malformed number, and a retry once a server comes up. Without a class fixture, each test starts
 * the app itself.
 */
using TaldeTec.Server;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>Start-up to the login screen, and the SMS-code login with the checks it rests on.</summary>
    [FrameLoop]
    public class StartAndLoginTests
    {
        [Fact]
        public void StartShowsTheLoginScreen()
        {
            AppRun.StartToLoginScreen();
        }

        [Fact]
        public void CodeLoginOpensTheMainScreenAndTheSavedTokenOpensItAgain()
        {
            AppRun.StartToLoginScreen();
            AppRun.LogInByCode("13800138000");
            // Both conditions are needed so that the wait ends only after the login screen has
            // gone.
            AppRun.RunUntil(() => AppRun.Screen().Contains("MainGui") && !AppRun.Screen().Contains("LoginGui"), "the main screen");

            // Restarting with keepSavedData kept lets the saved token skip the code login.
            AppRun.Start(keepSavedData: true);
            AppRun.RunUntil(() => AppRun.Screen().Contains("MainGui"), "the main screen from the saved token");
            Assert.DoesNotContain("LoginByCodeView", AppRun.Screen());
        }

        [Theory]
        [InlineData("", "123456", "手机号或者验证码不能为空")]
        [InlineData("13800138000", "", "手机号或者验证码不能为空")]
        [InlineData("1380013800", "123456", "手机号码规范不符合")]
        [InlineData("13800138000", "000000", "验证码错误")]
        public void LoginIsRefused(string phoneNumber, string code, string toast)
        {
            AppRun.StartToLoginScreen();
            AppRun.Run("type " + AppRun.Number + " \"" + phoneNumber + "\"");
            AppRun.Run("type " + AppRun.Code + " \"" + code + "\"");
            AppRun.Run("click LoginGui/UI/Login");
            // The toast wait gets a longer limit of 10f than the default.
            AppRun.RunUntil(() => AppRun.Screen().Contains(toast), "the toast " + toast, 10f);
            Assert.DoesNotContain("MainGui", AppRun.Screen());
        }

        [Fact]
        public void CodeButtonSendsNoCodeToAMalformedNumber()
        {
            AppRun.StartToLoginScreen();
            AppRun.Run("type " + AppRun.Number + " 2380013800");
            AppRun.Run("click LoginByCodeView/GetCode");
            // With no text to wait for, a fixed wait gives the click time to act before the check
            // that no code was recorded.
            AppRun.Wait(1f);
            Assert.Null(AppRun.SmsCode("2380013800"));
        }

        [Fact]
        public void NetworkFailureOffersRetry()
        {
            var port = AppRun.StartWithoutServer();
            AppRun.RunUntil(() => AppRun.Screen().Contains("NetErrorGui"), "the network error dialog");
            // The server starts on the port the app was started against, and the using block
            // disposes of it after the retry has been checked.
            using (var server = ServerHost.Start(port))
            {
                AppRun.Run("click NetErrorGui/Panel/Retry");
                AppRun.RunUntil(() => AppRun.Screen().Contains("ImageEffect/Ball"), "the login screen after Retry");
            }
        }
    }
}
