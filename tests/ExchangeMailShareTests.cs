/*
 * UI tests that drive the running app through text commands and check the screen's text dump for
 * collect exchange, the activity centre, daily sign-in, the mailbox with server pushes, stamp
 * storing and the share card. The LoggedInCollector fixture sets the GPS and logs the seed
 * collector in once, and every test then runs on that same app, so each test closes the screens it
 * opened. Helpers poll the dump until the expected text appears, call the server directly with the
 * app's token to read coins or create a mail, and read row state from view models on scene
 * objects.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using FensaBex.Common;
using StandIn;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>One start and one login (the seed's collector, who has done explores 1, 2 and 4) for the tests in this file.</summary>
    public class LoggedInCollector
    {
        /// <summary>
        /// The seed collector's phone, passed to AppRun.StartLoggedIn so the tests below see that
        /// user's seeded explores, sets and mails.
        /// </summary>
        public const string Phone = "13900139020";

        /// <summary>
        /// The GPS is set before the app starts, and this start point is where
        /// LeavingAPlaceStoresItsStamp walks back to after visiting place 1.
        /// </summary>
        public LoggedInCollector()
        {
            // A few steps from 日光岩 (place 1), so the visitor can walk there and away.
            HostCommands.Execute("gps 24.4454 118.0665");
            AppRun.StartLoggedIn(Phone);
        }
    }

    /// <summary>Collect exchange, activity centre, daily sign-in, mailbox and hub push, message centre, share.</summary>
    [FrameLoop]
    public class ExchangeMailShareTests : IClassFixture<LoggedInCollector>
    {
        /// <summary>
        /// Scene path prefix of the exchange list; CollectItem appends "CollectItem" and the row
        /// index, so row 0 is ".../Content/CollectItem0".
        /// </summary>
        private const string Exchange = "Canvas/GuiManager/Normal/CollectExchangeGui/CollectView/Content/";

        /// <summary>
        /// Polls the full dump, so any object path or text fragment can be awaited; what describes
        /// the awaited state and limit is passed to RunUntil, 15 by default.
        /// </summary>
        private static void ShowsUntil(string text, string what, float limit = 15f)
        {
            AppRun.RunUntil(() => AppRun.Screen().Contains(text), what, limit);
        }

        private static bool RedDot()
        {
            // Unity's GameObject.Find returns only active objects, so this is true exactly while
            // the mailbox entry's red point is shown.
            return GameObject.Find("Canvas/GuiManager/Main/MainGui/UIRoot/SiderBtns/EmailEntry/RedPoint") != null;
        }

        /// <summary>The path of the mail row showing the title.</summary>
        private static string MailRow(string title)
        {
            // Each dump line holds an object path, two spaces and its quoted text. The slash and
            // quotes in the EndsWith pattern make the title match whole, and TrimEnd drops
            // trailing space before the check.
            var line = AppRun.Screen().Split('\n').FirstOrDefault(l => l.Contains("/EmailGui/TableView/") && l.TrimEnd().EndsWith("/Title  \"" + title + "\""));
            Assert.True(line != null, "no mail " + title + "\n" + AppRun.Screen());
            line = line.Trim();
            // Cutting at "/Title  " leaves the row's own path, e.g.
            // ".../EmailGui/TableView/Content/EmailItem3/Title  \"景区公告\"" gives ".../EmailItem3",
            // which the caller clicks.
            return line.Substring(0, line.IndexOf("/Title  "));
        }

        /// <summary>The server's answer to the user's own request (POST with a body, else GET).</summary>
        private static string Server(string path, string body = null)
        {
            // Bypasses the app's UI but sends the token the app holds, so answers belong to the
            // same logged-in user the screens show.
            using (var http = new HttpClient())
            {
                http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", SettingService.Instance.Token);
                // A null body picks GET; any body is sent as a UTF-8 JSON POST.
                var answer = body == null
                    ? http.GetAsync(UrlHelper.GetSeverUrl() + path).Result
                    : http.PostAsync(UrlHelper.GetSeverUrl() + path, new StringContent(body, Encoding.UTF8, "application/json")).Result;
                // Blocks on .Result; any non-success status fails the calling test at once.
                Assert.True(answer.IsSuccessStatusCode);
                return answer.Content.ReadAsStringAsync().Result;
            }
        }

        private static int Coins()
        {
            // Reads the "result" field of the grade answer as an int; the sign-in test compares it
            // before and after signing.
            return (int)Newtonsoft.Json.Linq.JObject.Parse(Server("/account/UserGrade"))["result"];
        }

        /// <summary>A reward mail made on the server's side (the figure-share reward).</summary>
        private static void ServerSendsAMail()
        {
            // Creates the mail on the server side, so the mailbox test can check it reaches the
            // open app by push rather than by reopening.
            Server("/services/app/Figure/SetFigureShareComplete", "{\"Title\":\"图鉴分享奖励\",\"Content\":\"感谢分享\"}");
        }

        private static CollectItemViewModel CollectItem(int row)
        {
            // Reads the stored state from the row's view model instead of the screen text, so
            // redeeming is checked apart from what the row draws.
            return GameObject.Find(Exchange + "CollectItem" + row).GetComponent<CollectItemView>().CollectItem;
        }

        [Fact]
        public void CollectExchangeRedeemsAFullSetOnlyAndOpensTheItemDetail()
        {
            AppRun.Run("click CollectExchangeBtn");
            ShowsUntil("CurRoute/RouteName  \"琴岛漫步\"", "the current route's set");
            ShowsUntil("CollectItem0/Reward/Name  \"钢琴博物馆纪念徽章\"", "the route's set");

            // AllBtn widens the list from the current route's set to every set; row 1 then shows
            // one material at "0/1", i.e. a figure missing.
            AppRun.Run("click AllBtn");
            ShowsUntil("CollectItem1/Materials/Material1/Num  \"0/1\"", "both sets with the missing figure");
            Assert.Equal((int)CollectExchangeState.CanGet, CollectItem(0).CollectState);
            Assert.Equal((int)CollectExchangeState.NotGet, CollectItem(1).CollectState);
            // "(scale 0)" in the dump marks an object that is present but scaled to nothing, so
            // the redeemed mark exists yet is hidden.
            Assert.Contains("CollectItem0/Reward/IsGot  \"已兑换\" (scale 0)", AppRun.Screen());

            // A set with a figure missing takes no redeeming.
            AppRun.Run("click CollectItem1/GetBtn");
            // Nothing visible is expected to change, so a fixed wait stands in for a poll before
            // checking the state stayed NotGet.
            AppRun.Wait(1f);
            Assert.Equal((int)CollectExchangeState.NotGet, CollectItem(1).CollectState);

            AppRun.Run("click CollectItem0/GetBtn");
            ShowsUntil("兑换成功，请前往我的奖励界面查收", "the redeem hint");
            AppRun.RunUntil(() => CollectItem(0).CollectState == (int)CollectExchangeState.IsGot, "the stored state IsGot");
            // The NewLine right after the closing quote requires the line to end there, so the
            // mark must now be drawn without the "(scale 0)" suffix.
            ShowsUntil("CollectItem0/Reward/IsGot  \"已兑换\"" + System.Environment.NewLine, "the redeemed mark");

            // Row 1 cannot be redeemed, yet tapping its reward still opens the item detail.
            AppRun.Run("click CollectItem1/Reward");
            ShowsUntil("CollectItemDetailGui/Panel/Intro  \"可兑换风琴博物馆门票一张\"", "the item detail");
            AppRun.Run("click CollectItemDetailGui/Panel/CloseBtn");
            AppRun.Run("click CollectExchangeGui/BackBtn");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("CollectExchangeGui"), "the exchange screen closed");
        }

        [Fact]
        public void ActivityCentreCompletesTheInviteAndCountsDailySharesToTheLimit()
        {
            AppRun.Run("click ActivityBtn");
            ShowsUntil("Activity_Invite/ShareBtn", "the invite page");
            // Sets the answer the share platforms give to later shares; here every share reports
            // success.
            AppRun.Run("share-answer success");
            AppRun.Run("click Activity_Invite/ShareBtn");
            ShowsUntil("ThirdShareGui(Clone)/Center/ShareWX", "the share platforms");
            AppRun.Run("click ShareWX");
            ShowsUntil("奖励已通过邮件发送，请及时查收", "the first invite's toast");

            AppRun.Run("click Btns/Share");
            ShowsUntil("Activity_Share/Reward  \"5\"", "the share reward");
            // Three shares in a row: the first reports its reward by mail, the next two with a
            // plain sent toast.
            for (int i = 0; i < 3; i++)
            {
                AppRun.Run("click Activity_Share/ShareBtn");
                ShowsUntil("ThirdShareGui(Clone)/Center/ShareMoments", "the share platforms");
                AppRun.Run("click ShareMoments");
                AppRun.RunUntil(() => !AppRun.Screen().Contains("ThirdShareGui"), "the share done");
                ShowsUntil(i == 0 ? "奖励已通过邮件发送，请及时查收" : "发送成功", "the share's toast");
                // Waits out this round's toast before the next tap, so the next ShowsUntil does
                // not match a toast left from this round.
                AppRun.Wait(2.5f);
            }
            // After the loop's three shares the fourth tap only shows the limit toast, and no
            // platform picker opens.
            AppRun.Run("click Activity_Share/ShareBtn");
            ShowsUntil("今日分享次数已达到上限", "the daily limit");
            Assert.DoesNotContain("ThirdShareGui", AppRun.Screen());

            AppRun.Run("click Btns/Task");
            ShowsUntil("CommonTask(Clone)/TaskName  \"每日登录\"", "the daily tasks");
            AppRun.Run("click ActivityGui/BackBtn");
        }

        [Fact]
        public void SignInIsStoredOncePerDay()
        {
            AppRun.Run("click ActivityBtn");
            AppRun.Run("click Btns/Task");
            // Seven day slots, Day0 to Day6, must be listed before day 1 can be tapped.
            ShowsUntil("Sign/Day6/Grade  \"+29\"", "seven days");
            AppRun.Run("click Sign/Day0/Btn");
            ShowsUntil("SignGui/Panel/NextSign  \"已连续签到1天下次签到5\"", "the sign-in popup");
            Assert.Contains("SignGui/Panel/Grade  \"3\"", AppRun.Screen());
            // Coins are read straight from the server after the popup shows a grade of 3 and
            // before signing, so the next check proves the server, not only the screen, added
            // exactly 3.
            var coins = Coins();
            AppRun.Run("click SignGui/Panel/SignBtn");
            ShowsUntil("Sign/Day0/OK  \"已签到\"", "day 1 signed");
            Assert.Equal(coins + 3, Coins());
            // Signed today: no day offers the button again.
            AppRun.Wait(1f);
            // No slot may still show the sign-in button text once today is signed, whichever day
            // it belongs to.
            Assert.DoesNotContain("/Btn/Text  \"签到\"", AppRun.Screen());
            AppRun.Run("click ActivityGui/BackBtn");
        }

        [Fact]
        public void MailboxReadsClaimsClearsAndAPushedMailLightsTheRedDot()
        {
            // The seed's welcome mails light the red dot once the login finishes.
            AppRun.RunUntil(RedDot, "the red dot for the welcome mails");
            AppRun.Run("click EmailEntry");
            ShowsUntil("/Title  \"景区公告\"", "the mails");
            AppRun.Run("click " + MailRow("景区公告"));
            ShowsUntil("DetailView/Content  \"日光岩景区今日起开放夜游，欢迎游览。\"", "the notice");
            AppRun.Run("click DetailBackBtn");

            // Take all: each unread mail opens and is claimed in turn.
            AppRun.Run("click BtnBottom/GetBtn");
            // At most eight rounds: each waits for the detail that take-all opens and backs out of
            // it, and the loop stops early once the red dot goes out.
            for (int i = 0; i < 8 && RedDot(); i++)
            {
                AppRun.Wait(1f);
                AppRun.Run("click DetailBackBtn");
            }
            AppRun.RunUntil(() => !RedDot(), "the red dot off");

            AppRun.Run("click BtnBottom/DeleteBtn");
            // Deleting removes every row from the table, claimed ones included.
            AppRun.RunUntil(() => !AppRun.Screen().Contains("/EmailGui/TableView/Content/EmailItem"), "the cleared mailbox");
            // The empty-box label must not be the hidden "(scale 0)" version once the box is
            // empty.
            Assert.DoesNotContain("NoEmail  \"暂无邮件\" (scale 0)", AppRun.Screen());

            ServerSendsAMail();
            // The pushed mail must light the red dot and appear in the mailbox that is still open,
            // without reopening it.
            AppRun.RunUntil(RedDot, "the red dot for the pushed mail");
            ShowsUntil("/Title  \"图鉴分享奖励\"", "the pushed mail in the open mailbox");
            AppRun.Run("click " + MailRow("图鉴分享奖励"));
            AppRun.Run("click DetailView/GetBtn");
            ShowsUntil("DetailView/GetBtn/Text  \"已领取\"", "the award taken");
            AppRun.RunUntil(() => !RedDot(), "the red dot off again");
            AppRun.Run("click DetailBackBtn");
            AppRun.Run("click EmailGui/Header/GuiHeader(Clone)/Back");
        }

        [Fact]
        public void LeavingAPlaceStoresItsStamp()
        {
            bool stamped = false;
            // Sets the flag on a ChangeMessage published through the kernel while subscribed; the
            // using block ends the subscription when the test ends.
            using (uFrameKernel.Instance.OnEvent<ChangeMessage>().Subscribe(e => stamped = true))
            {
                // Moves from the fixture's start point to place 1, waits there, then walks back to
                // the start point so the app sees the visitor leave.
                AppRun.Run("gps 24.4452 118.0668");
                AppRun.Wait(4f);
                AppRun.Run("gps 24.4454 118.0665");
                AppRun.RunUntil(() => stamped, "the stamp stored on leaving 日光岩");
            }
        }

        [Fact]
        public void ShareCardSavesToTheAlbumAndReportsAFailedShare()
        {
            // The texture's name lets the dump show "image ArPhoto", which proves the card
            // displays this photo.
            var photo = new Texture2D(4, 4) { name = "ArPhoto" };
            var open = GuiManager.Instance.OpenAsync<ShareGui>(photo, 1);
            // Waits both for the open task to complete and for the card's download button to reach
            // the screen.
            AppRun.RunUntil(() => open.IsCompleted && AppRun.Screen().Contains("SharePanel(Clone)/Panel/DownloadBtn"), "the share card");
            ShowsUntil("ShareFrame/UserNick  \"集物达人\"", "the user on the card");
            AppRun.Wait(1f);
            Assert.Contains("ShareFrame/ShareImage  image ArPhoto", AppRun.Screen());

            var gallery = Path.Combine(AppRun.DataFolder, "Gallery");
            // Counts PNGs before saving, or 0 while the gallery folder does not yet exist, so
            // exactly one new file is expected after the tap.
            var saved = Directory.Exists(gallery) ? Directory.GetFiles(gallery, "*.png", SearchOption.AllDirectories).Length : 0;
            AppRun.Run("click SharePanel(Clone)/Panel/DownloadBtn");
            ShowsUntil("保存到本地相册", "the album toast");
            Assert.Equal(saved + 1, Directory.GetFiles(gallery, "*.png", SearchOption.AllDirectories).Length);

            // Switches later shares to failure so the WeChat button shows the failure toast.
            AppRun.Run("share-answer fail");
            AppRun.Wait(1.6f);
            AppRun.Run("click SharePanel(Clone)/Panel/ShareWXBtn");
            ShowsUntil("分享失败", "the failed share's toast");

            // Back to success: after the wait, a QQ share must raise no failure toast and leave no
            // platform picker on screen.
            AppRun.Run("share-answer success");
            AppRun.Wait(2.5f);
            AppRun.Run("click SharePanel(Clone)/Panel/ShareQQBtn");
            AppRun.Wait(2f);
            Assert.DoesNotContain("分享失败", AppRun.Screen());
            Assert.DoesNotContain("ThirdShareGui", AppRun.Screen());

            AppRun.Run("click SharePanel(Clone)/Panel/Cancle");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("ShareGui/ShareFrame"), "the share card closed");
        }
    }
}
