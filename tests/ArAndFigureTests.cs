/*
 * All tests share one app start and one login through the class fixture, which xunit creates once
 * for the class. The server's progress, such as completed explores and obtained or checked
 * figures, therefore carries over from test to test, and each test first closes everything back to
 * the main screen. Screens are reached by clicks or, where no button opens them, through
 * GuiManager by name. Each step waits with Shows for the text it expects, server answers are
 * awaited by running frames, and AR tracking, drags and photos go through host commands and scene
 * objects.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FensaBex.Common;
using uFrame.Kernel;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>The AR role encounter, figures and collections, the AR scan and photos; one start and one login.</summary>
    [FrameLoop]
    public class ArAndFigureTests : IClassFixture<ArAndFigureTests.LoggedIn>
    {
        /// <summary>
        /// Its constructor runs once before the first test of the class; the tests never use the
        /// instance itself.
        /// </summary>
        public class LoggedIn
        {
            public LoggedIn()
            {
                // The login made here stays for every test of the class.
                AppRun.StartLoggedIn("13900139018");
            }
        }

        /// <summary>Runs frames until the app's task is done (its awaits resume in the frame loop).</summary>
        private static T Await<T>(Task<T> task)
        {
            // No limit is passed, so RunUntil's default of 30 s applies; the task's continuations
            // run on the frame loop, so it completes only while frames run.
            AppRun.RunUntil(() => task.IsCompleted, "the app's call");
            return task.Result;
        }

        /// <summary>Closes every screen but the main one, as the back buttons do.</summary>
        private static void BackToMain()
        {
            // ToList takes the open screens before any Close runs, so no screen is closed while
            // the query is still being enumerated.
            foreach (var gui in GuiManager.Instance.GetAllLoadedGui().Where(g => g.IsOpened && g.name != "MainGui").ToList())
                GuiManager.Instance.Close(gui);
            // A second of frames lets the closes finish before the test goes on.
            AppRun.Wait(1f);
        }

        private static string Shows(string what, string text)
        {
            // Returns the dump read after the wait, so the caller can check more text on the same
            // screen.
            AppRun.RunUntil(() => AppRun.Screen().Contains(text), what);
            return AppRun.Screen();
        }

        [Fact]
        public void KnapsackShowsFiguresBySetAndTabAndStoresTheCheck()
        {
            BackToMain();
            // Explore 4 (皓月园) done: its figure 6, 郑成功石像 (building, set 琴岛建筑), is obtained.
            Assert.True(Await(RouteService.Instance.SetRouteExploreComplete(4)));

            AppRun.Run("click BackpackBtn");
            // After explore 4 the first set shows one of its three figures; the second set's name
            // is on the same screen.
            Assert.Contains("\"1/3\"", Shows("the figure sets", "\"琴岛建筑\""));
            Assert.Contains("\"海岛记忆\"", AppRun.Screen());

            AppRun.Run("click FigureSetMealGui/List/Content/Item0/Cover");
            // Figure 6 is the third item of the first row in this set's list.
            Shows("the set's figures", "PathKnapsackGui/Bottom/Figures/Content/Row0/Item2/Name  \"郑成功石像\"");

            AppRun.Run("click PathKnapsackGui/Center/ShareBtn");
            Shows("the share card", "\"收集进度1/3\"");
            // The share card is closed by name through GuiManager, not by a click.
            GuiManager.Instance.Close("RouteFigureShareGui");

            AppRun.Run("click PathKnapsackGui/Center/AllBtn");
            // The All count and the building count are checked in the same dump once the latter
            // has appeared.
            Assert.Contains("AllBtn/Sum  \"(1/8)\"", Shows("the tab counts", "BuildingBtn/Sum  \"(1/3)\""));
            AppRun.Run("click KnapsackGui/Tabs/BuildingBtn");
            Shows("the building tab", "KnapsackGui/Figures/Content/Row0/Item2/Name  \"郑成功石像\"");

            AppRun.Run("click KnapsackGui/Figures/Content/Row0/Item2/Icon");
            Shows("the figure's detail", "Info/Name  \"郑成功石像\"");
            // Opening the detail marks the figure checked on the server; each check fetches the
            // figures anew, and the Await inside the condition runs frames of its own.
            AppRun.RunUntil(() => Await(FigureService.Instance.GetFiguresFromServer()).Single(f => f.Id == 6).IsCheck, "the stored check");
            BackToMain();
        }

        [Fact]
        public void ScanShowsTheVideoOfATrackedImageAndTheHelpShowsTheDiscerns()
        {
            BackToMain();
            AppRun.Run("click ArScanBtn");
            Shows("the plain scan screen", "ARScanGui/ScanGuide");
            AppRun.Run("click ARScanGui/Back");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("ARScanGui") && AppRun.Screen().Contains("MainGui/UIRoot"), "the main screen again");

            // Nothing opens the image-target scanner: it is reached by name, as the host's open does.
            Await(GuiManager.Instance.OpenAsync("OldTown.ARScanGui"));
            // The first opening of the image scanner shows its help.
            Shows("the help on the first scan", "HelpGuideView/Content/Image2");
            var help = UnityEngine.Object.FindObjectOfType<OldTown.ScanHelp>();
            // Both help images come from the server's scan list and arrive after the screen opens;
            // the wait ends when both overrideSprites are set.
            AppRun.RunUntil(() => help.Image1.overrideSprite != null && help.Image2.overrideSprite != null, "the two images of Serve/GetScanDiscerns");
            AppRun.Run("click HelpGuideView/HelpClose");

            // The track command reports the named target as found; its video then opens in the
            // content screen.
            AppRun.Run("track Arxca");
            Shows("the target's video", "ArContentGui/Video/QtVideoPlayer(Clone)/FullBtn");
            var video = UnityEngine.Object.FindObjectOfType<UnityEngine.Video.VideoPlayer>();
            // The URL lies under the /res/ path of the resource server, which AppRun.Start points
            // at the local server.
            Assert.EndsWith("/res/Videos/V_CXA.mp4", video.url);
            AppRun.RunUntil(() => video.isPlaying, "the video playing");
            // While the content plays, another target is not taken; after it is closed, scanning goes on.
            AppRun.Run("untrack Arxca");
            AppRun.Run("track Arcxg");
            AppRun.Wait(1f);
            Assert.EndsWith("/res/Videos/V_CXA.mp4", video.url);
            AppRun.Run("untrack Arcxg");
            // The full-screen button closes the content screen here, and the scanner's help button
            // is still there afterwards.
            AppRun.Run("click QtVideoPlayer(Clone)/FullBtn");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("ArContentGui"), "the video closed");
            Assert.Contains("OldTown.ARScanGui/ArScanUI/Help", AppRun.Screen());
            AppRun.Run("track Arcxg");
            // After the close, the second target is taken: the content screen opens again with its
            // own video in the same player.
            AppRun.RunUntil(() => AppRun.Screen().Contains("ArContentGui") && video.url.EndsWith("/res/Videos/V_CXG.mp4"), "the second target's video");
            AppRun.Run("untrack Arcxg");
            BackToMain();
        }

        [Fact]
        public void RoleAtAnArPointIsWokenByTheTimeBallAndLeadsToItsFigure()
        {
            BackToMain();
            // As the explore screen's button does at explore 4 (皓月园, an important person point) of route 2.
            var explore = Await(RouteService.Instance.GetExploreById(4));
            var role = Await(ExploreEventService.Instance.GetExploreRoleByExploreId(4));
            // Route 2, explore 4, with the explore and role fetched from the server first, as the
            // explore screen passes them.
            ExploreEvenSelect.SelectExplore(2, 4, explore, role);
            Shows("the role awake", "WakeUpEvent/WakeUpEventBG");

            // Flick the ball gently towards the role until it hits (a miss brings the ball back).
            var camera = CameraHelper.Instance.ArCamera;
            // Up to five throws; the screen is checked before each one, so a hit ends the loop.
            for (var throws = 0; !AppRun.Screen().Contains("SuccessPlane") && throws < 5; throws++)
            {
                // Both positions are read again for each throw, since a miss puts the ball back.
                var model = UnityEngine.GameObject.Find("zhengchenggong(Clone)").transform.position;
                var ball = UnityEngine.GameObject.Find("SphereARUI").transform.position;
                // The horizontal screen distance from ball to model, scaled by 0.1: a model at x
                // 600 and the ball at x 500 give a drag of 10 to the right.
                var dx = (camera.WorldToScreenPoint(model).x - camera.WorldToScreenPoint(ball).x) * 0.1f;
                // Invariant formatting keeps a dot as the decimal separator in any culture, so the
                // host command reads the number as meant.
                AppRun.Run(FormattableString.Invariant($"drag SphereARUI {dx} 90 5 flick"));
                // Each throw ends with either the hit card or the role still awake.
                AppRun.RunUntil(() => AppRun.Screen().Contains("SuccessPlane") || AppRun.Screen().Contains("WakeUpEventBG"), "the ball back or the role hit");
            }
            // After five misses there is no result card, and this wait fails after 30 s.
            Shows("the result card", "RolePlaneScale/Time");
            AppRun.Run("click RolePlaneScale/OKBtn");
            Shows("the role's introduction", "ContextBG/Content  \"明末清初民族英雄，收复台湾。\"");
            AppRun.Run("click Dialog/ContextBG");
            Shows("the role's dialog", "\"少年，你也是来看海的吗？\"");
            AppRun.Run("click Dialog/ContextBG");
            Shows("the second line", "\"当年我在此操练水师，终于收复了台湾。\"");
            AppRun.Run("click Dialog/ContextBG");
            Shows("the figure's detail", "Info/Name  \"郑成功石像\"");
            // After the last line the AR screen is closed and only the figure detail shows.
            Assert.DoesNotContain("ExploreARGui", AppRun.Screen());
            // The encounter itself makes figure 6 obtained on the server.
            Assert.True(Await(FigureService.Instance.GetFiguresFromServer()).Single(f => f.Id == 6).IsObtain);
            BackToMain();
        }

        [Fact]
        public void ModelDisplayShowsTheChosenRoleAndSavesItsPhotoToTheGallery()
        {
            BackToMain();
            // The model screen saves its photos under Gallery/ARPhoto in persistentDataPath.
            var album = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "Gallery", "ARPhoto");
            // Counting first makes the check relative, so files left by earlier saves don't
            // matter.
            var saved = System.IO.Directory.Exists(album) ? System.IO.Directory.GetFiles(album).Length : 0;
            // Explore 5 (毓园) done: its figure 林巧稚雕像, of a type other than 0, offers its AR button.
            Assert.True(Await(RouteService.Instance.SetRouteExploreComplete(5)));
            AppRun.Run("click BackpackBtn");
            AppRun.Run("click FigureSetMealGui/List/Content/Item1/Cover");
            AppRun.Run("click PathKnapsackGui/Center/AllBtn");
            AppRun.Run("click KnapsackGui/Tabs/ObjectBtn");
            Shows("the object tab", "KnapsackGui/Figures/Content/Row0/Item2/Name  \"林巧稚雕像\"");
            AppRun.Run("click KnapsackGui/Figures/Content/Row0/Item2/Icon");
            Shows("the figure's detail", "Info/Name  \"林巧稚雕像\"");
            // The detail's AR button opens the choice of roles.
            AppRun.Run("click FigureDetailGui/Info/ArBtn");
            Shows("the roles to choose", "RoleView/Content/Role1");

            // Role0 loads the zhengchenggong model under ARModelParent, whatever figure the detail
            // showed.
            AppRun.Run("click RoleView/Content/Role0");
            AppRun.RunUntil(() => UnityEngine.GameObject.Find("ARModelParent/zhengchenggong(Clone)") != null, "郑成功's model");
            AppRun.Run("click Bottom/CutBtn");
            var shot = UnityEngine.GameObject.Find("ShareView/ScreenShot").GetComponent<UnityEngine.UI.Image>();
            AppRun.RunUntil(() => shot.overrideSprite != null, "the photo");
            AppRun.Run("click ShareView/SaveBtn");
            Shows("the photo saved", "SaveBtnText  \"已保存\"");
            // The save adds exactly one file.
            Assert.Equal(saved + 1, System.IO.Directory.GetFiles(album).Length);
            BackToMain();
        }

        [Fact]
        public void LeavingTheRoleEncounterAsksFirstAndOpensNoFigure()
        {
            BackToMain();
            var explore = Await(RouteService.Instance.GetExploreById(5));
            var role = Await(ExploreEventService.Instance.GetExploreRoleByExploreId(5));
            ExploreEvenSelect.SelectExplore(2, 5, explore, role);
            Shows("the role awake", "WakeUpEvent/WakeUpEventBG");
            // The Tip button asks before leaving; cancel keeps the role awake.
            AppRun.Run("click ExploreRoleItemGui(Clone)/UI/Tip");
            Shows("the question", "\"好不容易探索到能量波动，就这么快走了?\"");
            AppRun.Run("click TipPop/CancelBtn");
            Assert.Contains("WakeUpEvent/WakeUpEventBG", AppRun.Screen());
            AppRun.Run("click ExploreRoleItemGui(Clone)/UI/Tip");
            // Confirming closes the AR screen.
            AppRun.Run("click TipPop/OkBtn");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("ExploreARGui"), "the AR screen closed");
            // Two more seconds give a figure detail or the role's model time to appear, and
            // neither may.
            AppRun.Wait(2f);
            Assert.DoesNotContain("FigureDetailGui", AppRun.Screen());
            Assert.Null(UnityEngine.GameObject.Find("linqiaozhi(Clone)"));
        }

        [Fact]
        public void FigureNotFoundYetOpensItsEmptyDetailAndIsNotChecked()
        {
            BackToMain();
            AppRun.Run("click BackpackBtn");
            AppRun.Run("click FigureSetMealGui/List/Content/Item1/Cover");
            AppRun.Run("click PathKnapsackGui/Center/AllBtn");
            AppRun.Run("click KnapsackGui/Tabs/WharfBtn");
            // 三丘田码头 belongs to explore 6, which no test completes.
            Shows("the wharf tab", "KnapsackGui/Figures/Content/Row0/Item0/Name  \"三丘田码头\"");
            AppRun.Run("click KnapsackGui/Figures/Content/Row0/Item0/Icon");
            // A figure not yet obtained shows only the Null subtree, with its name.
            var screen = Shows("the empty detail", "FigureDetailGui/Null/Name  \"三丘田码头\"");
            Assert.DoesNotContain("FigureDetailGui/Info", screen);
            Assert.DoesNotContain("FigureDetailGui/ShareBtn", screen);
            // One second gives an unwanted check time to reach the server before figure 8 is read.
            AppRun.Wait(1f);
            Assert.False(Await(FigureService.Instance.GetFiguresFromServer()).Single(f => f.Id == 8).IsCheck);
            BackToMain();
        }

        [Fact]
        public void ArPhotoTakesAPictureWithTheRole()
        {
            BackToMain();
            // This screen saves under a Gallery folder named after the product, not under ARPhoto.
            var album = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "Gallery", UnityEngine.Application.productName);
            var saved = System.IO.Directory.Exists(album) ? System.IO.Directory.GetFiles(album).Length : 0;
            // Nothing opens the AR photo screen; its argument is the explore point (4, 皓月园).
            Await(GuiManager.Instance.OpenAsync("ArPhotoGui", 4));
            // The model may not exist yet, hence the null-conditional; the wait ends once its
            // sprite, the role's picture, is set.
            AppRun.RunUntil(() => UnityEngine.GameObject.Find("ARModelParent/linqiaozhi(Clone)")?.GetComponent<UnityEngine.SpriteRenderer>().sprite != null, "the role's picture on its model");
            AppRun.Run("click ArPhotoGui/Bottom/CutBtn");
            // The frame is looked up once here and again on each check while it is still null; the
            // lambda's assignment keeps it for the next wait.
            var shot = UnityEngine.GameObject.Find("ShareFrame/ShareImage");
            AppRun.RunUntil(() => shot != null || (shot = UnityEngine.GameObject.Find("ShareFrame/ShareImage")) != null, "the photo's frame");
            AppRun.RunUntil(() => shot.GetComponent<UnityEngine.UI.Image>().overrideSprite != null, "the photo");
            // Explore 4 gives the frame its address text.
            Assert.Contains("ShareFrame/Address  \"皓月园·郑成功\"", AppRun.Screen());
            AppRun.Run("click ArPhotoGui/Bottom/SharePanel(Clone)/Panel/DownloadBtn");
            // The download writes its file later, so it is waited for by count rather than
            // asserted at once.
            AppRun.RunUntil(() => System.IO.Directory.Exists(album) && System.IO.Directory.GetFiles(album).Length == saved + 1, "the photo in the gallery");
            BackToMain();
        }
    }
}
