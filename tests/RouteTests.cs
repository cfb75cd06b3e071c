/*
 * Walks the route screens and explore points for one user, logged in once by RouteLogin, and
 * checks what the screens show against RouteService, PlaceService and AwardService calls. Await
 * runs frames until a service task finishes, and Shows waits for a piece of screen text. Explore
 * opens a point and taps through its opening panels. Progress reads the main screen's route
 * progress. The tests change the user's server-side state: main route, likes, comments, boxes and
 * completed points. All tests in the class share that state through the one login.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using FensaBex.Common;
using TaldeTec;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>One login for the route and explore tests (their own user, so other areas' tests leave its progress alone).</summary>
    public class RouteLogin
    {
        public const string Phone = "13900139017";

        public RouteLogin()
        {
            AppRun.StartLoggedIn(Phone);
        }
    }

    /// <summary>Routes, the explore point, treasure box, quiz and tape, with the checks they rest on.</summary>
    [FrameLoop]
    public class RouteTests : IClassFixture<RouteLogin>
    {
        /// <summary>
        /// Path prefix of the main screen's header. The route name button under it opens the route
        /// list.
        /// </summary>
        private const string Header = "MainGui/UIRoot/Header/";

        private static T Await<T>(Task<T> task)
        {
            // Runs the app's frames until the task is done, then reads Result. A faulted task
            // rethrows there as an AggregateException.
            AppRun.RunUntil(() => task.IsCompleted, "the server's answer");
            return task.Result;
        }

        private static void Shows(string text, string what)
        {
            // Matches the text anywhere in the screen dump, so a short label path with its quoted
            // text is enough.
            AppRun.RunUntil(() => AppRun.Screen().Contains(text), what);
        }

        /// <summary>The explore screen's own text, kept for a point with no person.</summary>
        private const string NoPerson = "你发现了一个探索点，附近似乎有什么东西。";

        /// <summary>Opens the explore point and goes through its panels to the screen of its kind.</summary>
        private static void Explore(int exploreId, string title)
        {
            // The first argument is route 1, the same route id the completion checks below pass
            // along with the explore id.
            GuiManager.Instance.Open<ExploreGui>(1, exploreId);
            // In a test body the load's continuation is posted (xunit's context), so for a frame or two the loaded copy sits
            // at the root as "ExploreGui(Clone)" showing the view's text; under its own name the panel shows once set up.
            Shows("ExploreGui/Center/Title  \"" + title + "\"", "the explore point's person");
            // OkBtn, then KnownBtn, move past the person and AR panels to the screen of the
            // point's kind.
            AppRun.Run("click ExploreGui/Center/OkBtn");
            AppRun.Run("click ExploreGui/ARCenter/KnownBtn");
        }

        private static string Progress()
        {
            // Waits for any "ProcessStr  \"n/m\"" label, then takes the first
            // RouteProcess/ProcessStr line and the text between its first two quotes.
            // `…RouteProcess/ProcessStr  "1/4"` gives "1/4".
            AppRun.RunUntil(() => Regex.IsMatch(AppRun.Screen(), "ProcessStr  \"\\d+/\\d+\""), "the main screen's progress");
            return AppRun.Screen().Split('\n').First(l => l.Contains("RouteProcess/ProcessStr")).Split('"')[1];
        }

        [Fact]
        public void RouteListShowsTheAreasRoutesAndChoosingOneSetsTheMainRoute()
        {
            Shows("RouteProcess/RouteName  \"琴岛漫步\"", "the main route's name");
            AppRun.Run("click " + Header + "RouteNameBg");
            Shows("Content/Item1/HasValue/Name  \"名人足迹\"", "the route list");
            // Item1 is a route with none of its two explores done.
            Assert.Contains("Content/Item1/HasValue/Process  \"0/2\"", AppRun.Screen());

            // Choosing Item1 makes route 2 the main route on the server; Item0 below brings back
            // route 1.
            AppRun.Run("click RouteListGui(Clone)/Content/Item1");
            Shows("RouteNameBg/Text  \"名人足迹\"", "the chosen route's name");
            Shows("RouteProcess/ProcessStr  \"0/2\"", "the chosen route's progress");
            Assert.Equal(2, Await(RouteService.Instance.GetMainRoute()).Id);

            AppRun.Run("click " + Header + "RouteNameBg");
            AppRun.Run("click RouteListGui(Clone)/Content/Item0");
            Shows("RouteNameBg/Text  \"琴岛漫步\"", "the first route again");
            Assert.Equal(1, Await(RouteService.Instance.GetMainRoute()).Id);

            // The last card is no route (it leads to the guide): a tap on it chooses nothing.
            AppRun.Run("click " + Header + "RouteNameBg");
            AppRun.Run("click RouteListGui(Clone)/Content/Item2");
            // A second passes so that any route change from the tap would have reached the server
            // before the check.
            AppRun.Wait(1f);
            Assert.Equal(1, Await(RouteService.Instance.GetMainRoute()).Id);
            AppRun.Run("click " + Header + "RouteNameBg");

            AppRun.Run("click ScenicSpotListsBtn");
            Shows("RouteExploresGui/ListView/Scroll/Content/Item1/Name  \"八卦楼·风琴问答\"", "the route's explore list");
            AppRun.Run("click RouteExploresGui/ListView/RouteDetailBtn");
            Shows("ThemeGui/View/Introduction  \"从日光岩出发，走过八卦楼、菽庄花园，到皓月园看海。\"", "the theme page");
            // The theme page's comment board shows an existing comment.
            Shows("/Content  \"八卦楼的风琴问答很有意思。\"", "the theme page's comment board");
            Shows("ThemeGui/View/LikeBtn/Sum  \"0\"", "the route's likes");
            // The like count goes from 0 to 1 on screen and on the server for route 1.
            AppRun.Run("click ThemeGui/View/LikeBtn");
            Shows("ThemeGui/View/LikeBtn/Sum  \"1\"", "the route liked");
            Assert.Equal(1, Await(PlaceService.Instance.GetLikeNums(PointStateType.Route, 1)));
            AppRun.Run("click ThemeGui/Header/GuiHeader(Clone)/Back");
            AppRun.Run("click RouteExploresGui/ListView/BackBtn");
        }

        [Fact]
        public void DetailPageShowsTheRoutesNameIntroExploresAndComments()
        {
            GuiManager.Instance.Open<RouteDetailGui>(1);
            Shows("Center/Name/Name  \"琴岛漫步\"", "the detail page's name");
            Shows("Center/Intro/Intro  \"从日光岩出发，走过八卦楼、菽庄花园，到皓月园看海。\"", "the detail page's intro");
            Shows("Explores/Item3/ExploreBtn/Name  \"皓月园·郑成功\"", "the detail page's explores");
            Shows("Explores/Item1/Event  \"文化驿站\"", "an explore's kind");
            Shows("Comments/CommentNums  \"这里有2个便签\"", "the detail page's comments");

            // Typing into the input field alone adds the comment, with no send button clicked. The
            // count goes from 2 to 3 on screen and on the server.
            AppRun.Run("type RouteDetailGui/Bottom/InputField 这条路线很好走");
            Shows("Comments/CommentNums  \"这里有3个便签\"", "the new comment counted");
            Shows("Talk  \"这条路线很好走\"", "the new comment");
            Assert.Equal(3, Await(PlaceService.Instance.GetCommentNums(CommentType.Route, 1)));
            AppRun.Run("click RouteDetailGui/BackBtn");

            // Its first opening lists the route's places too (the route id reaches the view's new model).
            GuiManager.Instance.Open<AllPlaceThemeGui>(1);
            Shows("Places/Item(Clone)/Name  \"皓月园·郑成功\"", "the places of the theme");
            // Exactly four places are listed for the theme.
            Assert.Equal(4, Regex.Matches(AppRun.Screen(), "Places/Item\\(Clone\\)/Name").Count);
            AppRun.Run("click AllPlaceThemeGui/Header/GuiHeader(Clone)/Back");
        }

        [Fact]
        public void TreasureBoxPointAddsTheBoxAndOpeningItShowsWhatItHeld()
        {
            Explore(1, "日光岩上藏着一个宝箱，去找找吧。");
            Shows("ExploreTreasureBoxGui/OpenBtn", "the treasure box");
            // Visiting point 1 gives the user one box before it is opened.
            Assert.Equal(1, Await(AwardService.Instance.GetUserBoxs()).Sum(b => b.GetNumber));

            AppRun.Run("click ExploreTreasureBoxGui/OpenBtn");
            Shows("ShowAwardGui/Award/Name  \"鼓浪屿明信片\"", "the award");
            Assert.Contains(Await(AwardService.Instance.GetAllAwards()), i => i.Name == "鼓浪屿明信片");
            // Opening the box uses it: the box count drops back to 0 and the prize is in the award
            // list.
            Assert.Equal(0, Await(AwardService.Instance.GetUserBoxs()).Sum(b => b.GetNumber));
            AppRun.Run("click ShowAwardGui/NextBtn");

            // The point gives its box once: a second visit finds nothing to open and the box screen stays.
            Explore(1, "日光岩上藏着一个宝箱，去找找吧。");
            Shows("ExploreTreasureBoxGui/OpenBtn", "the treasure box again");
            AppRun.Run("click ExploreTreasureBoxGui/OpenBtn");
            // A second passes so a wrongly shown prize would have appeared before the check.
            AppRun.Wait(1f);
            Assert.DoesNotContain("ShowAwardGui", AppRun.Screen());
            Assert.Contains("ExploreTreasureBoxGui/OpenBtn", AppRun.Screen());
            AppRun.Run("click ExploreTreasureBoxGui/PackageBtn");
        }

        [Fact]
        public void QuizAnswersEachQuestionAndCompletesThePoint()
        {
            // Progress before the quiz, to compare against once the point is completed.
            var before = Progress();
            Explore(2, NoPerson);
            Shows("Dialog/Content  \"欢迎来到风琴博物馆！\"", "the quiz's first dialog line");

            AppRun.Run("click ExploreQuestionGui/NextBtn");
            Shows("Question  \"鼓浪屿被称为什么岛？\"", "the first question");
            // A question is not skipped: Next does nothing until it is answered.
            AppRun.Run("click ExploreQuestionGui/NextBtn");
            AppRun.Wait(0.5f);
            // The tip still reads the first of three questions after Next.
            Assert.Contains("Tip  \"第1/3问\"", AppRun.Screen());
            // OptionB is wrong for the first question. The second question's OptionB and the
            // third's OptionC give the "2/3" result below.
            AppRun.Run("click AnswersTypeOne/OptionB");
            Shows("答错了：", "the wrong answer's explanation");

            AppRun.Run("click ExploreQuestionGui/NextBtn");
            Shows("Tip  \"第2/3问\"", "the second question");
            AppRun.Run("click AnswersTypeTow/OptionB");
            Shows("真棒，答对了", "the right answer's explanation");

            AppRun.Run("click ExploreQuestionGui/NextBtn");
            Shows("Tip  \"第3/3问\"", "the third question");
            AppRun.Run("click AnswersTypeTow/OptionC");
            AppRun.Run("click ExploreQuestionGui/NextBtn");
            Shows("EndTip  \"你答对了2/3题目\"", "the quiz's result");
            // Route 1's explore 2 is recorded as complete on the server.
            Assert.True(Await(RouteService.Instance.GetRouteExploreComplete(1, 2)));
            AppRun.RunUntil(() => Progress() != before, "the main screen's progress");
            // The progress numerator goes up by exactly one: "0/4" before must read "1/4" after.
            // Only the part before '/' is compared.
            Assert.Equal(int.Parse(before.Split('/')[0]) + 1, int.Parse(Progress().Split('/')[0]));
            AppRun.Run("click ExploreQuestionGui/NextBtn");
        }

        [Fact]
        public void TapePlaysAndCompletesThePoint()
        {
            Explore(3, NoPerson);
            Shows("TapPanel/AudioName  \"菽庄琴声\"", "the tape's name");
            AppRun.Run("click ExploreTapGui/RolePanel/ListenBtn");
            AppRun.Wait(1.5f);
            // After 1.5 seconds of playing, the time label may read either 1s or 2s, which the
            // [12] class allows.
            Assert.Matches("TapPanel/Time  \"[12]s\"", AppRun.Screen());
            AppRun.Run("click ExploreTapGui/CloseBtn");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("ExploreTapGui"), "the tape in the pocket");
            // Closing the tape screen leaves point 3 of route 1 marked complete on the server.
            Assert.True(Await(RouteService.Instance.GetRouteExploreComplete(1, 3)));
        }

        [Fact]
        public void PreposeBottomAndBuildPartsShowThePoint()
        {
            // Opening ExploreEventGui for explore 2 shows a screen named ExplorePreposeGui with
            // the event's text.
            GuiManager.Instance.Open<ExploreEventGui>(2);
            Shows("ExplorePreposeGui/PopPlane/PopText  \"这里有文化驿站\"", "the prepose screen");
            Shows("ExplorePreposeGui/EventIntro  \"风琴博物馆里的老管风琴想考考你。\"", "the event's intro");
            AppRun.Run("click ExplorePreposeGui/BackBtn");

            // Explore 3 is fetched from the server and handed to the bottom panel together with
            // route 1 and its id.
            var explore = Await(RouteService.Instance.GetExploreById(3));
            GuiManager.Instance.Open<ExploreBottomGui>(1, 3, explore);
            Shows("ExploreBottomGui/Img1/Title  \"菽庄花园·琴声录音\"", "the bottom panel");
            // Build opens the building page for the point. Back and CloseBtn then close both
            // screens.
            AppRun.Run("click ExploreBottomGui/Img1/Build");
            Shows("ExploreBuildGui/Title  \"菽庄花园\"", "the building");
            AppRun.Run("click ExploreBuildGui/BackBtn");
            AppRun.Run("click ExploreBottomGui/Img1/CloseBtn");
        }
    }
}
