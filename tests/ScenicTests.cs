/*
 * Drives the running, logged-in app through host commands to check the scenic screens: the atlas,
 * information, food and hotels, weather and services. Each test opens a screen or clicks into one,
 * then polls the screen's text dump until expected text or a count of rows appears. Open and
 * Opening start a screen from the frame loop and wait for its task, Screen fetches the dump under
 * a path, Shows waits for text in it, and Count counts a row name in it. Steps inside a test run
 * in order, since later clicks target objects that earlier steps opened.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using FensaBex.Common;
using StandIn;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>One start and login for the scenic-information jobs.</summary>
    public class LoggedInApp
    {
        /// <summary>
        /// xunit builds one instance before the first ScenicTests test and shares it, so the start
        /// and login run once for the whole class rather than once per test.
        /// </summary>
        public LoggedInApp()
        {
            AppRun.StartLoggedIn();
        }
    }

    /// <summary>The scenic tab, the photo atlas, information and notes, food and hotels, weather, services.</summary>
    [FrameLoop]
    public class ScenicTests : IClassFixture<LoggedInApp>
    {
        /// <summary>
        /// The args go straight to OpenAsync; Open("ScenicAtlasGui", 1) passes the single argument
        /// 1, and "open ScenicAtlasGui" becomes the description handed to RunUntil.
        /// </summary>
        private static void Open(string gui, params object[] args)
        {
            Opening(() => GuiManager.Instance.OpenAsync(gui, args), "open " + gui);
        }

        /// <summary>Starts an opening from the frame loop's context, as the host's `open` does, so a screen's Init and
        /// SetArgs run before its views start (from xunit's context they may run a frame late: the atlas then loads twice).</summary>
        private static void Opening(Func<Task> open, string what)
        {
            // OnFrames comes before open() so that the task is created from the frame loop's
            // context.
            AppRun.OnFrames();
            var task = open();
            // This waits only for the opening task, not for any of the screen's content, so
            // callers follow it with Shows or a RunUntil.
            AppRun.RunUntil(() => task.IsCompleted, what);
        }

        /// <summary>
        /// The dump is matched as plain text, with lines such as "WeatherBtn  image weather_fine"
        /// or quoted label values like "\"1\"".
        /// </summary>
        private static string Screen(string path)
        {
            return HostCommands.Execute("screen " + path);
        }

        private static void Shows(string path, string text, string what)
        {
            // The dump is fetched again on every check, so the wait ends as soon as the text
            // appears anywhere under the path, including on a child's line.
            AppRun.RunUntil(() => Screen(path).Contains(text), what);
        }

        private static int Count(string path, string row)
        {
            // Escaping makes the parentheses in "Item(Clone)" match literally instead of forming a
            // regex group; each non-overlapping match counts, so every line containing "/Price"
            // counts once.
            return Regex.Matches(Screen(path), Regex.Escape(row)).Count;
        }

        [Fact]
        public void ScenicTabShowsTheAreaRecommendationsAndWeatherAndOpensItsPages()
        {
            // The tab is reached by a click on the main screen, and its object is the clone
            // "ScenicSpotGui(Clone)", not a named screen.
            AppRun.Run("click Bg/ScenicSpot");
            Shows("ScenicSpotGui(Clone)/Top", "福建省厦门市思明区鼓浪屿", "the scenic area");
            Shows("ScenicSpotGui(Clone)/Places", "皓月园", "the recommended places");
            // One dump is taken after both waits, so the weather icon and the two place checks see
            // the same state.
            var tab = Screen("ScenicSpotGui(Clone)");
            Assert.Contains("WeatherBtn  image weather_fine", tab);
            Assert.Contains("菽庄花园", tab);
            Assert.DoesNotContain("八卦楼", tab);

            AppRun.Run("click ScenicSpotGui(Clone)/AllBtn");
            Shows("ScenicSpotAllPlaceGui/TableView", "龙头路", "all the places");
            // Back returns to the tab, so the SceneBtn click that follows finds it.
            AppRun.Run("click ScenicSpotAllPlaceGui/Header/GuiHeader(Clone)/Back");

            AppRun.Run("click ScenicSpotGui(Clone)/SceneBtn");
            Shows("GeneralSituationGui/List", "岛上有上千栋风格各异的历史建筑。", "the general situation");
            AppRun.Run("click GeneralSituationGui/List/Items/Item1");
            Shows("NoteGui/Note", "万国建筑博览", "the situation's article");
            // Item0 is the situation with a video; the check expects a maximum time of "00:05".
            AppRun.Run("click GeneralSituationGui/List/Items/Item0");
            Shows("VideoGui", "MaxTime  \"00:05\"", "the area video of the situation that has one");
        }

        [Fact]
        public void AtlasPagesOnAndAPhotoSwipesSharesAndLeadsToItsPlace()
        {
            Open("ScenicAtlasGui", 1);
            // The first page holds 10 photos; the long drag scrolls to the end to load the next
            // page, and reaching 13 shows that a second page of 3 arrived.
            AppRun.RunUntil(() => Count("ScenicAtlasGui/Scroll", "Item(Clone)") == 10, "the first page of 10 photos");
            AppRun.Run("drag ScenicAtlasGui/Scroll 0 3000");
            AppRun.RunUntil(() => Count("ScenicAtlasGui/Scroll", "Item(Clone)") == 13, "all 13 photos after paging on");

            // The third photo (atlas_3) is of 菽庄花园; the next one (atlas_10) is of 日光岩.
            AppRun.Run("click ScenicAtlasGui/Scroll/Viewport/Content/Items/Item(Clone)#3");
            Shows("AtlasDetailGui/Picture", "菽庄花园", "the tapped photo with its place");
            // A leftward drag of 200 moves to the next photo; the rightward drag further down
            // moves to the previous one.
            AppRun.Run("drag AtlasDetailGui/Picture -200 0");
            Shows("AtlasDetailGui/Picture", "日光岩", "the next photo");

            // Swiping back from the first photo wraps to the last (atlas_19, of 毓园).
            AppRun.Run("click AtlasDetailGui/Back");
            // The #n suffix picks the nth match counting from 1, so #1 is the first photo and #3
            // the third.
            AppRun.Run("click ScenicAtlasGui/Scroll/Viewport/Content/Items/Item(Clone)#1");
            Shows("AtlasDetailGui/Picture", "日光岩", "the first photo");
            AppRun.Run("drag AtlasDetailGui/Picture 200 0");
            Shows("AtlasDetailGui/Picture", "毓园", "the last photo");

            // The photo shares through the share panel, and its place name leads to the place.
            AppRun.Run("click AtlasDetailGui/Picture/Share");
            Shows("ShareGui/Bottom", "朋友圈", "the share panel");
            // The share panel is closed first so that the place-name tap reaches the detail
            // screen.
            AppRun.Run("click ShareGui/Bottom/SharePanel(Clone)/Panel/Cancle");
            AppRun.Run("click AtlasDetailGui/Picture/PlaceName");
            Shows("PlaceDetailGui/Header", "毓园", "the photo's place");

            // A like on the atlas is stored and counted.
            AppRun.Run("click ScenicAtlasGui/Top/Like");
            // The count is checked as the quoted label value "1".
            Shows("ScenicAtlasGui/Top/Like/LikeSum", "\"1\"", "the atlas's like");

            Open("ThemeAtlasGui", 1);
            // The argument 1 selects route 1, whose atlas should hold three photos.
            AppRun.RunUntil(() => Count("ThemeAtlasGui/Atlas", "Item(Clone)") == 3, "route 1's three theme photos");
        }

        [Fact]
        public void InformationShowsNotesFoodHotelsAdvertisementsAndOpensThem()
        {
            Open("ScenicInformationGui");
            Shows("ScenicInformationGui/View", "钢琴博物馆夜场", "the advertisements");
            Shows("ScenicInformationGui/View", "老别墅酒店", "the hotels");
            // The note and food rows are asserted without a wait, so they must already be shown
            // once the advertisements and hotels have appeared.
            var info = Screen("ScenicInformationGui/View");
            Assert.Contains("带娃游琴岛", info);
            Assert.Contains("叶氏麻糍", info);

            AppRun.Run("click Narrate/PlayDaysBtn");
            Shows("ScenicNarrateGui", "两日游再加“名人足迹”", "the narration");

            AppRun.Run("click ScenicInformationGui/View/Content/NoteComment/Item0");
            Shows("TravelNotesGui", "情侣", "the note's details");
            Shows("TravelNotesGui", "第一天上午", "the note's article");

            AppRun.Run("click AdvertisementContent/Item1");
            Shows("ScenicAdvertisementGui", "每周六晚七点", "the advertisement's article from the resource server");

            Open("AllTravelNotesGui");
            Shows("AllTravelNotesGui/List", "全程1天", "all travel notes");
            // Two lines with a picture image mean that both listed notes loaded their pictures.
            AppRun.RunUntil(() => Count("AllTravelNotesGui/List", "/Picture  image") == 2, "each note's picture");
        }

        [Fact]
        public void FoodAndHotelListsShowCountsAndOpenAnItemWhoseLikeCounts()
        {
            Open("AllStoreFoodGui");
            Shows("AllStoreFoodGui/List", "张三疯奶茶", "the food list");
            // Card#2 selects the second food card in the list.
            AppRun.Run("click AllStoreFoodGui/List/Items/Item(Clone)/Card#2");
            Shows("StoreFoodGui/Scroll/Content/Info", "福建路", "the second food's details");
            AppRun.RunUntil(() => Count("StoreFoodGui/Scroll/Content/Carousel", "/Item0  image") == 1, "the food's picture in the carousel");
            // The carousel has a single picture, so no Item1 may exist.
            Assert.DoesNotContain("/Item1", Screen("StoreFoodGui/Scroll/Content/Carousel"));
            // Checking "0" first shows that the click, not an earlier state, produced the count of
            // 1.
            Shows("StoreFoodGui/Bottom/LikeBtn", "\"0\"", "no likes yet");
            AppRun.Run("click StoreFoodGui/Bottom/LikeBtn");
            Shows("StoreFoodGui/Bottom/LikeBtn", "\"1\"", "the like counted");

            Open("AllTravelHotelGui");
            Shows("AllTravelHotelGui/List", "老别墅酒店", "the hotel list");
            AppRun.Run("click AllTravelHotelGui/List/Items/Item(Clone)/Card#1");
            Shows("HotelGui/Scroll/Content/Info", "免费早餐、行李寄存", "the first hotel's details");
        }

        [Fact]
        public void WeatherShowsTodayAndTheForecastRows()
        {
            Open("WeatherGui");
            // Waiting for Day3 means the rows Day0 to Day3, four in all, have been filled.
            Shows("WeatherGui/Forecasts", "Day3/LowTem", "four forecast rows");
            var weather = Screen("WeatherGui");
            Assert.Contains("\"≤3级别\"", weather);
            Assert.Contains("Day2/Icon  image weather_rain", weather);
        }

        [Fact]
        public void ServicesListAndBoatTicketRouteFilterNarrows()
        {
            // The service panel is not opened as a screen but created as an object under the
            // GuiManager's "Normal" child, still through Opening so that it starts from the frame
            // loop's context.
            Opening(() => GuiManager.Instance.CreateUIGameObject("ServiceGui", GuiManager.Instance.transform.Find("Normal")), "the service panel");
            Shows("ServiceGui(Clone)/TableView", "导游讲解", "the services");
            Open("ServeDetailGui");
            Assert.Contains("服务详情", Screen("ServeDetailGui"));

            Open("BoatTicketsGui");
            // Each ticket row has one "/Price" line, so the count of such lines is the number of
            // tickets.
            AppRun.RunUntil(() => Count("BoatTicketsGui/TableView", "/Price") == 3, "three tickets");
            AppRun.Run("click Choose/ChooseBtn");
            // Item1 in the query list selects the 厦鼓航线 route; the filter should then drop ticket
            // HD003.
            AppRun.Run("click QueryTableView/Content/Item1");
            AppRun.Run("click Choose/QueryBtn");
            AppRun.RunUntil(() => Count("BoatTicketsGui/TableView", "/Price") == 2, "the 厦鼓航线 tickets only");
            Assert.DoesNotContain("HD003", Screen("BoatTicketsGui/TableView"));

            // 查看全部 brings back every route's tickets.
            AppRun.Run("click Choose/ChooseBtn");
            // Item0 is the 查看全部 entry.
            AppRun.Run("click QueryTableView/Content/Item0");
            AppRun.Run("click Choose/QueryBtn");
            AppRun.RunUntil(() => Count("BoatTicketsGui/TableView", "/Price") == 3, "all tickets again");
        }
    }
}
