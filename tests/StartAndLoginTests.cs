using TaldeTec.Server;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>Jobs 1 and 2: start-up to the login screen, and the SMS-code login with the checks it rests on.</summary>
    public class StartAndLoginTests
    {
        private const string Number = "LoginByCodeView/Number";
        private const string Code = "LoginByCodeView/Code";

        private static void StartToLoginScreen()
        {
            AppRun.Start();
            // The first start plays the intro, whose ball takes a tap once its first clip (2 s) has played.
            AppRun.RunUntil(() => AppRun.Screen().Contains("ImageEffect/Ball"), "the intro");
            AppRun.Wait(2.5f);
            AppRun.Run("click Ball");
            AppRun.RunUntil(() => AppRun.Screen().Contains("LoginByCodeView"), "the login screen");
        }

        private static void LogInByCode(string phoneNumber)
        {
            AppRun.Run("type " + Number + " " + phoneNumber);
            AppRun.Run("click LoginByCodeView/GetCode");
            AppRun.RunUntil(() => AppRun.SmsCode(phoneNumber) != null, "the SMS code");
            AppRun.Run("type " + Code + " " + AppRun.SmsCode(phoneNumber));
            AppRun.Run("click LoginGui/UI/Login");
        }

        [Fact]
        public void StartShowsTheLoginScreen()
        {
            StartToLoginScreen();
        }

        [Fact]
        public void CodeLoginOpensTheMainScreenAndTheSavedTokenOpensItAgain()
        {
            StartToLoginScreen();
            LogInByCode("13800138000");
            AppRun.RunUntil(() => AppRun.Screen().Contains("MainGui") && !AppRun.Screen().Contains("LoginGui"), "the main screen");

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
            StartToLoginScreen();
            AppRun.Run("type " + Number + " \"" + phoneNumber + "\"");
            AppRun.Run("type " + Code + " \"" + code + "\"");
            AppRun.Run("click LoginGui/UI/Login");
            AppRun.RunUntil(() => AppRun.Screen().Contains(toast), "the toast " + toast, 10f);
            Assert.DoesNotContain("MainGui", AppRun.Screen());
        }

        [Fact]
        public void CodeButtonSendsNoCodeToAMalformedNumber()
        {
            StartToLoginScreen();
            AppRun.Run("type " + Number + " 2380013800");
            AppRun.Run("click LoginByCodeView/GetCode");
            AppRun.Wait(1f);
            Assert.Null(AppRun.SmsCode("2380013800"));
        }

        [Fact]
        public void NetworkFailureOffersRetry()
        {
            var port = AppRun.StartWithoutServer();
            AppRun.RunUntil(() => AppRun.Screen().Contains("NetErrorGui"), "the network error dialog");
            using (var server = ServerHost.Start(port))
            {
                AppRun.Run("click NetErrorGui/Panel/Retry");
                AppRun.RunUntil(() => AppRun.Screen().Contains("ImageEffect/Ball"), "the login screen after Retry");
            }
        }
    }
}
