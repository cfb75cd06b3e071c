/*
 * Checks the mine panel and the screens behind it by comparing what the app shows with what its
 * own service calls return. Each class logs its user in once through a nested fixture. Each test's
 * constructor then restarts the app from the saved token and opens the mine panel, so every test
 * starts there. Two shared steps do most of the work: Await finishes a service task by running app
 * frames until it completes, and Text reads one label out of the screen text by path. RewardTests
 * uses a user with coins, awards and records. RewardNewUserTests uses a new user to see empty
 * notices and refusals, and borrows RewardTests.OpenAwardDetail.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Assets.Code.Accomplishment.Services;
using Assets.Code.Grade.Services;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using uFrame.Kernel;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>The mine panel, accomplishments, levels, coins and tasks, awards (seeded user 13900139000).</summary>
    [FrameLoop]
    public class RewardTests : IClassFixture<RewardTests.LoggedIn>
    {
        public const string Phone = "13900139000";
        /// <summary>
        /// Path of the mine panel inside the footer's panel area. Adding a child path such as
        /// "GradeFrame/Grade" gives a label path for Text.
        /// </summary>
        private const string Mine = "PanelBg/Mine/MineGui(Clone)/";

        /// <summary>One SMS login for the class; each test then starts again from the saved token.</summary>
        public class LoggedIn
        {
            public LoggedIn()
            {
                AppRun.StartLoggedIn(Phone);
            }
        }

        /// <summary>
        /// xunit builds a new instance for each test, so this restart runs before every test.
        /// Taking the fixture ensures its login happened first.
        /// </summary>
        public RewardTests(LoggedIn loggedIn)
        {
            AppRun.Start(keepSavedData: true);
            AppRun.RunUntil(() => AppRun.Screen().Contains("MainFooter(Clone)/Bg/Mine"), "the main screen");
            AppRun.Run("click Bg/Mine");
            // Waits until the coin label has been filled in.
            AppRun.RunUntil(() => Text(Mine + "GradeFrame/Grade") != "", "the mine panel");
        }

        /// <summary>The text shown at the first object whose path ends with PATH, or null.</summary>
        private static string Text(string path)
        {
            // The escaped path must be followed directly by two spaces and a quote, so it has to
            // be the end of an object's path. "Pager/Count" matches `…MyGradeRecordGui/Pager/Count
            // "1/2"` and gives "1/2". With no match the result is null, not an empty string.
            var m = Regex.Match(AppRun.Screen(), Regex.Escape(path) + "  \"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>No screen of the app opens an award's detail (the points store's rows only print their id): opened as a caller would.</summary>
        internal static AwardDto OpenAwardDetail(string awardName)
        {
            // Single throws unless exactly one award in the server's list has this name.
            var award = Await(uFrameKernel.Container.Resolve<AwardServices>().GetAwardInfo()).Single(a => a.AwardName == awardName);
            // Opens the detail screen with OpenAsync, then fills it through SetData with an
            // AwardStore built from the award's fields, the grade turned into a string. The bool
            // result only gives Await a Task<T> to wait on.
            async Task<bool> Open()
            {
                var gui = await GuiManager.Instance.OpenAsync<AwardDetailsGui>();
                gui.SetData(new AwardStore { AwardId = award.Id, AwardName = award.AwardName, AwardGrade = award.AwardGrade.ToString(), AwardExplain = award.AwardExplain });
                return true;
            }
            Await(Open());
            // The award is returned so callers can pass its Id to the award services.
            return award;
        }

        private static T Await<T>(Task<T> task)
        {
            // Runs the app's frames until the task is done instead of blocking, then reads Result.
            // A faulted task rethrows there as an AggregateException.
            AppRun.RunUntil(() => task.IsCompleted, "the call");
            return task.Result;
        }

        private static int ServerCoins()
        {
            // The user's coins are the Sum of the first entry GetUserGrade returns.
            return Await(GradeService.Instance.GetUserGrade()).First().Sum;
        }

        [Fact]
        public void MinePanelShowsCoinsAwardsBadgesAndLevel()
        {
            // The level name comes from the server, and the panel must come to show the same name.
            // The coin label is compared afterwards.
            var level = Await(AccomplishmentService.Instance.GetUserPlayLevelUp()).Name;
            AppRun.RunUntil(() => Text(Mine + "MyLevel/Level/Name") == level, "the level");
            Assert.Equal(ServerCoins().ToString(), Text(Mine + "GradeFrame/Grade"));
            var screen = AppRun.Screen();
            // The awards list must show a box row and an item row and the badges one badge.
            // Awards/Null, the empty notice, must be absent.
            Assert.Contains("Awards/List/Template(Clone)/Box/Name  \"鼓浪屿宝箱\"", screen);
            Assert.Contains("Awards/List/Template(Clone)/Award/Name  \"鼓浪屿明信片\"", screen);
            Assert.Contains("Badges/Template(Clone)/Name  \"初次探索\"", screen);
            Assert.DoesNotContain("Awards/Null", screen);
        }

        [Fact]
        public void AccomplishmentOpensItsDetailAndAPhotoChangesThePlayRecord()
        {
            AppRun.Run("click SignetFrame");
            AppRun.RunUntil(() => AppRun.Screen().Contains("AccomplishmentGui/Content/List/Template(Clone)/Name  \"留影达人\""), "the accomplishments");
            AppRun.Run("click Canvas/GuiManager/Normal/AccomplishmentGui/Content/List/Template(Clone)");
            AppRun.RunUntil(() => Text("AccomplishmentDetailGui/Panel/Name") == "初次探索", "the detail");
            Assert.Equal("完成1个探索点", Text("AccomplishmentDetailGui/Panel/Condition"));

            // Photos asks the server on each call, so the wait at the end polls the play record.
            // Single needs exactly one accomplishment with that name.
            int Photos() => (int)Await(AccomplishmentService.Instance.GetAccomplishments()).Single(a => a.Name == "留影达人").FinishValue;
            var before = Photos();
            AppRun.Run("click AccomplishmentDetailGui/Panel/Close");
            AppRun.Run("click MyLevel");
            AppRun.RunUntil(() => AppRun.Screen().Contains("PlayLevelGui/Btn"), "the level screen");
            AppRun.Run("click PlayLevelGui/Btn");
            // One tap on PlayLevelGui/Btn must raise FinishValue by exactly one.
            AppRun.RunUntil(() => Photos() == before + 1, "the photo counted in the play record");
        }

        [Fact]
        public void LevelScreenShowsLevelsAndAPushedLevelChangeWithItsShareCard()
        {
            AppRun.Run("click MyLevel");
            AppRun.RunUntil(() => Text("PlayLevelGui/Levels/Level2/NameImage") == "琴岛游人", "the level names");
            AppRun.Run("click PlayLevelGui/Share");
            AppRun.RunUntil(() => Text("ShareView/Frame/PosLevelName") == "老城厢·初来乍到", "the share card");
            AppRun.Run("click ShareView/CloseShareView");
            AppRun.Run("click PlayLevelGui/Header/GuiHeader(Clone)/Back");

            // Completing an explore reaches level 2; the server pushes the change on the hub and both screens show it.
            Await(AwardService.Instance.AddExploreTreasureBox(1));
            AppRun.RunUntil(() => Text(Mine + "MyLevel/Level/Name") == "琴岛游人", "the pushed level");
            AppRun.Run("click MyLevel");
            // Reopening the level screen must list the third level as reached after the pushed
            // change.
            AppRun.RunUntil(() => Text("PlayLevelGui/Levels/Level3/Have") == "已获得", "the levels reloaded");
            AppRun.Run("click PlayLevelGui/Share");
            AppRun.RunUntil(() => Text("ShareView/Frame/PosLevelName") == "老城厢·琴岛游人", "the share card at the new level");
            // The counts are fetched once; the screen is then polled until it shows every one of
            // them.
            var sums = Await(FigureService.Instance.GetFigureTypeSum());
            var names = new[] { "BuildSum", "ObjectSum", "WharfSum", "LaneSum" };
            // Each figure's numeric Type indexes names: type 0 is checked at Figures/BuildSum and
            // type 3 at Figures/LaneSum. Type values must lie in 0–3 for this lookup.
            AppRun.RunUntil(() => sums.All(d => Text("Figures/" + names[(int)d.Type]) == d.Sum.ToString()), "the figure counts");
            // Besides matching, at least one figure count must be above zero.
            Assert.Contains(sums, d => d.Sum > 0);
        }

        [Fact]
        public void CoinRecordsPageOnAndTheDailyLoginTaskAwardIsTakenFromTheTaskTypes()
        {
            AppRun.Run("click Shop");
            // The records fill two pages: the first shows exactly ten rows and the second at least
            // one.
            AppRun.RunUntil(() => Text("Pager/Count") == "1/2", "the first page");
            Assert.Equal(10, Regex.Matches(AppRun.Screen(), "Records/List/Template\\(Clone\\)/Name").Count);
            AppRun.Run("click Pager/Right");
            AppRun.RunUntil(() => Text("Pager/Count") == "2/2", "the second page");
            Assert.Contains("Records/List/Template(Clone)/Name", AppRun.Screen());
            AppRun.Run("click MyGradeRecordGui/Header/GuiHeader(Clone)/Back");

            // The login task counts one login a day, however many logins there are.
            uFrameKernel.EventAggregator.Publish(new LoginEvent { IsSuccess = true });
            // One second passes before the task's count is read from the server.
            AppRun.Wait(1f);
            var login = Await(GradeService.Instance.GetGradeTask()).Single(t => t.Name == "每日登录");
            // Even after this extra login event, the count is 1 and the task is marked done.
            Assert.Equal(1, login.CurrentValue);
            Assert.True(login.IsAccomplish);

            // The ways to earn coins open the daily tasks; tapping the finished login task takes its award once.
            var coins = ServerCoins();
            AppRun.Run("click GradeFrame");
            AppRun.RunUntil(() => AppRun.Screen().Contains("GradeTaskTypeGui/Types/Type2"), "the task types");
            AppRun.Run("click Type2");
            const string Task = "Activity_CommonTask/Tasks/CommonTask(Clone)";
            AppRun.RunUntil(() => AppRun.Screen().Contains(Task + "/TaskName  \"每日登录\""), "the daily tasks");
            // The task names are read in screen order so the login task's row can be clicked by
            // its 1-based place. If it is the third name, IndexOf gives 2 and the click is
            // "…CommonTask(Clone)#3".
            var names = Regex.Matches(AppRun.Screen(), Regex.Escape(Task) + "/TaskName  \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToList();
            AppRun.Run("click " + Task + "#" + (names.IndexOf("每日登录") + 1));
            AppRun.RunUntil(() => AppRun.Screen().Contains(Task + "/GetAward  \"已领取\""), "the award taken");
            // The server's coins rise by exactly the task's GradeValue. A further award request
            // through the service then yields 0.
            Assert.Equal(coins + login.GradeValue, ServerCoins());
            Assert.Equal(0, Await(GradeService.Instance.GetGradeTaskAward(login.GradeTaskId)));
        }

        [Fact]
        public void AwardListUsesAnItemAndShowAwardShowsABoxPrize()
        {
            AppRun.Run("click MyAwardFrame");
            AppRun.RunUntil(() => AppRun.Screen().Contains("AllAwardGui/Awards/List/Template(Clone)/Award/Name  \"馅饼店九折券\""), "my awards");
            var screen = AppRun.Screen();
            Assert.Contains("AllAwardGui/Awards/List/Template(Clone)/Box/Name  \"鼓浪屿宝箱\"", screen);

            // No item is grayed before the use, so a gray seen later comes from this use.
            Assert.DoesNotContain("material Gray", screen);
            var unused = Await(AwardService.Instance.GetAllAwards()).Count(i => !i.IsUse);
            AppRun.Run("click Canvas/GuiManager/Normal/AllAwardGui/Awards/List/Template(Clone)/Award/Use");
            AppRun.RunUntil(() => Text("TipPop/Content") == "确定要使用奖励吗？", "the confirmation");
            AppRun.Run("click TipPop/OkBtn");
            // Polls the server until exactly one fewer item is unused than before the tap.
            AppRun.RunUntil(() => Await(AwardService.Instance.GetAllAwards()).Count(i => !i.IsUse) == unused - 1, "the item used on the server");
            const string Used = "Awards/List/Template(Clone)/Award/Icon  image (unnamed) material Gray";
            // The used item's icon must turn gray both in the award list and on the mine panel.
            AppRun.RunUntil(() => AppRun.Screen().Contains("AllAwardGui/" + Used) && AppRun.Screen().Contains(Mine + Used), "the used item grayed in the list and the mine panel");

            // Opening a box (as the treasure-box screen does) shows the prize.
            var itemId = Await(AwardService.Instance.UseTreasureBox(1));
            // The prize the box gave is looked up by id, so its name can be compared with what
            // ShowAwardGui shows.
            var item = Await(AwardService.Instance.GetItemById(itemId));
            uFrameKernel.EventAggregator.Publish(new OpenShowAwardEvent { ItemId = itemId });
            AppRun.RunUntil(() => Text("ShowAwardGui/Award/Name") == item.Name, "the prize");
        }

        [Fact]
        public void AwardDetailSwitchesItsHintAndExchangesForPoints()
        {
            var services = uFrameKernel.Container.Resolve<AwardServices>();
            var award = OpenAwardDetail("鼓浪屿船票");
            // The detail shows the award's parameters and a cost of 100, the amount the exchange
            // below must take.
            AppRun.RunUntil(() => AppRun.Screen().Contains("Parameters/Template(Clone)/Content  \"兑换后30天内有效\""), "the award's parameters");
            Assert.Equal("100", Text("Detail/Cost"));

            // Each Hint tap switches the award's hint on the server, polled through
            // GetAwardHintStatus: the first tap must make it true, the second false again.
            AppRun.Run("click Detail/Hint");
            AppRun.RunUntil(() => Await(services.GetAwardHintStatus(award.Id)), "the hint added");
            AppRun.Run("click Detail/Hint");
            AppRun.RunUntil(() => !Await(services.GetAwardHintStatus(award.Id)), "the hint deleted");

            // Points before the exchange. The exchange panel must show the same figure, and
            // afterwards the server must have exactly 100 fewer: 250 would become 150.
            var points = Await(uFrameKernel.Container.Resolve<GradeRecordServices>().GetUserGrade());
            AppRun.Run("click Content/GetAward");
            AppRun.RunUntil(() => Text("MyGrade/UserGrade") == points.ToString(), "the user's points");
            AppRun.Run("click Exchange/Panel/GetBtn");
            AppRun.RunUntil(() => Text("Toast/Text") == "兑换奖励成功", "the exchange");
            Assert.Equal(points - 100, Await(uFrameKernel.Container.Resolve<GradeRecordServices>().GetUserGrade()));
        }
    }

    /// <summary>The empty states and refusals of these screens, for a new user with no points, records or awards.</summary>
    [FrameLoop]
    public class RewardNewUserTests : IClassFixture<RewardNewUserTests.LoggedIn>
    {
        public class LoggedIn
        {
            public LoggedIn()
            {
                // Logs in a user who has no points, records or awards yet.
                AppRun.StartLoggedIn("13700137019");
            }
        }

        private const string Mine = "PanelBg/Mine/MineGui(Clone)/";

        public RewardNewUserTests(LoggedIn loggedIn)
        {
            AppRun.Start(keepSavedData: true);
            AppRun.RunUntil(() => AppRun.Screen().Contains("MainFooter(Clone)/Bg/Mine"), "the main screen");
            AppRun.Run("click Bg/Mine");
            // A new user's panel shows "0" coins, and that is what this constructor waits for.
            AppRun.RunUntil(() => AppRun.Screen().Contains(Mine + "GradeFrame/Grade  \"0\""), "the mine panel");
        }

        private static string Text(string path)
        {
            var m = Regex.Match(AppRun.Screen(), Regex.Escape(path) + "  \"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        private static T Await<T>(Task<T> task)
        {
            AppRun.RunUntil(() => task.IsCompleted, "the call");
            return task.Result;
        }

        [Fact]
        public void EmptyListsShowTheirNoticesAndAnUnearnedBadgeHasNoDate()
        {
            // Each empty list shows its own notice label instead of rows.
            AppRun.RunUntil(() => AppRun.Screen().Contains(Mine + "Awards/Null  \"暂无奖励\""), "no awards on the panel");

            AppRun.Run("click Shop");
            AppRun.RunUntil(() => AppRun.Screen().Contains("MyGradeRecordGui/Null  \"暂无交易记录\""), "no coin records");
            AppRun.Run("click MyGradeRecordGui/Header/GuiHeader(Clone)/Back");

            AppRun.Run("click MyAwardFrame");
            AppRun.RunUntil(() => AppRun.Screen().Contains("AllAwardGui/Awards/Null  \"暂无奖励\""), "no awards in the list");
            AppRun.Run("click AllAwardGui/Back");

            AppRun.Run("click SignetFrame");
            AppRun.RunUntil(() => AppRun.Screen().Contains("AccomplishmentGui/Content/List/Template(Clone)"), "the accomplishments");
            AppRun.Run("click Canvas/GuiManager/Normal/AccomplishmentGui/Content/List/Template(Clone)");
            AppRun.RunUntil(() => Text("AccomplishmentDetailGui/Panel/Name") == "初次探索", "the detail");
            // A badge that is not earned has no GetTime label at all in its detail.
            Assert.DoesNotContain("AccomplishmentDetailGui/Panel/GetTime", AppRun.Screen());
        }

        [Fact]
        public void ExchangeWithoutEnoughPointsAndAnUnfinishedTaskGiveNothing()
        {
            // With 0 points, the exchange must give the refusal toast and leave the user's award
            // list empty.
            RewardTests.OpenAwardDetail("日光岩门票");
            AppRun.RunUntil(() => Text("Detail/Name") == "日光岩门票", "the award detail");
            AppRun.Run("click Content/GetAward");
            AppRun.RunUntil(() => Text("MyGrade/UserGrade") == "0", "the user's points");
            AppRun.Run("click Exchange/Panel/GetBtn");
            AppRun.RunUntil(() => Text("Toast/Text") == "积分不足", "the refusal");
            Assert.Empty(Await(uFrameKernel.Container.Resolve<UserAwardServices>().GetUserAward()));

            // The share task is unfinished: it is not done, its award request gives 0, and the
            // coin sum stays 0.
            var share = Await(GradeService.Instance.GetGradeTask()).Single(t => t.Name == "分享一次");
            Assert.False(share.IsAccomplish);
            Assert.Equal(0, Await(GradeService.Instance.GetGradeTaskAward(share.GradeTaskId)));
            Assert.Equal(0, Await(GradeService.Instance.GetUserGrade()).First().Sum);
        }
    }
}
