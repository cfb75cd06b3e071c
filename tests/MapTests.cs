/*
 * UI tests of the main map and its screens, run against one logged-in app that the MapStart
 * fixture starts on the island and waits on until explore markers show. Tests send commands such
 * as click, type, gps, compass and pinch, then poll the screen dump or read MapService and
 * LBSService state to check guide tabs, area switching, zoom, the location dot, virtual location,
 * pin popups, arriving at an explore point, likes and notes, search history, the public-place
 * sheet and popups of other place kinds. MapGuestTests uses no fixture and starts at the login
 * screen instead. Tests share one app, so most return to the map before they end.
 */
using FensaBex.Common;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;
using TaldeTec;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>One start and login for the map tests.</summary>
    public class MapStart
    {
        /// <summary>
        /// Runs once for MapTests through IClassFixture, before any of its tests.
        /// </summary>
        public MapStart()
        {
            // The visitor is on the island before the app starts (LBSService refuses a later jump from elsewhere).
            HostCommands.Execute("gps 24.4480 118.0690");
            AppRun.StartLoggedIn();
            // Waits for explore markers so each test starts with the map filled in.
            AppRun.RunUntil(() => AppRun.Screen().Contains("ExploreState(Clone)/Name"), "the explore markers");
        }
    }

    /// <summary>The main map, the pin popup, arrival at an explore point, search, the place detail, public places.</summary>
    [FrameLoop]
    public class MapTests : IClassFixture<MapStart>
    {
        /// <summary>
        /// The explore pin's popup; search popups use Item1 and the ferry's popup uses Item2 of the
        /// same instructionPop.
        /// </summary>
        private const string Pop = "instructionPop/Item3";

        [Fact]
        public void MapShowsExploresAndTheGuideTabsAddPlacesOrToilets()
        {
            Assert.Contains("\"八卦楼·风琴问答\"", AppRun.Screen());
            // "#1" and "#2" pick between same-named BtnItem(Clone) objects; a second click on the
            // same tab turns its markers off again.
            AppRun.Run("click BtnItem(Clone)#1");
            AppRun.RunUntil(() => AppRun.Screen().Contains("PlaceState(Clone)/Name  \"龙头路\""), "the place markers");
            AppRun.Run("click BtnItem(Clone)#1");

            AppRun.Run("click ListBg/Arrow");
            AppRun.Run("click BtnItem(Clone)#2");
            AppRun.RunUntil(() => AppRun.Screen().Contains("PublicState(Clone)/Name  \"龙头路公共卫生间\""), "the toilet markers");
            // Only the toilet tab's markers show, since the place tab was turned off before the
            // toilet tab was turned on.
            Assert.DoesNotContain("PlaceState(Clone)", AppRun.Screen());
            AppRun.Run("click BtnItem(Clone)#2");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("PublicState(Clone)"), "the explores alone again");
        }

        [Fact]
        public void AreaSwitchMovesTheMarkersToTheNewArea()
        {
            AppRun.Run("click AreaBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains("Item1/Title  \"万石山\""), "the areas");
            AppRun.Run("click MapAreaSelectGui/TableView/Content/Item1");
            AppRun.RunUntil(() => AppRun.Screen().Contains("Name  \"万石岩寺·古寺问答\""), "the new area's explore");
            Assert.DoesNotContain("八卦楼·风琴问答", AppRun.Screen());

            AppRun.Run("click AreaBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains("Item0/Title  \"鼓浪屿\""), "the areas");
            // Switches back to the first area so later tests find its explores on the map.
            AppRun.Run("click MapAreaSelectGui/TableView/Content/Item0");
            AppRun.RunUntil(() => AppRun.Screen().Contains("Name  \"八卦楼·风琴问答\""), "the first area's explores again");
        }

        [Fact]
        public void PinchZoomsAndTheDotFollowsGpsAndCompass()
        {
            // Records the starting scale, which the zoom-out check returns to within 0.01 to allow
            // for float error.
            var scale = MapService.Instance.curScale;
            AppRun.Run("pinch mapContent 300");
            AppRun.RunUntil(() => MapService.Instance.curScale > scale, "the zoom in");
            // When the fingers lift, the zoom settles on the map level it reached (proportion 2 of the seed's 1, 2, 4).
            AppRun.RunUntil(() => MapService.Instance.curScale == 2f, "the zoom on the next level");
            AppRun.Run("pinch mapContent -300");
            AppRun.RunUntil(() => MapService.Instance.curScale < scale + 0.01f, "the zoom out");

            var dot = GameObject.Find("Canvas/GuiManager/Main/MainGui/MapRoot/MapControl(Clone)/mapScrollRect/mapContent/userLocation").transform;
            AppRun.Run("gps 24.4488 118.0716");
            // The expected dot spot for this GPS point is given in unscaled map units, so it is
            // multiplied by the current scale before comparing within 2.
            AppRun.RunUntil(() => Vector2.Distance(dot.localPosition, new Vector2(673f, 263f) * MapService.Instance.curScale) < 2f, "the dot at the new place");
            AppRun.Run("compass 90");
            // A compass heading of 90 turns the dot to a z angle of 270, i.e. 360 minus the
            // heading, checked within 1 degree.
            AppRun.RunUntil(() => Mathf.Abs(dot.localEulerAngles.z - 270f) < 1f, "the dot turned");
        }

        [Fact]
        public void VirtualLocationPutsTheVisitorAtTheMapCentre()
        {
            // The service is resolved so the finally block can clear the offset the virtual
            // location button sets.
            var lbs = uFrame.Kernel.uFrameKernel.Container.Resolve<LBSService>();
            var content = (RectTransform)GameObject.Find("Canvas/GuiManager/Main/MainGui/MapRoot/MapControl(Clone)/mapScrollRect/mapContent").transform;
            try
            {
                AppRun.Run("click FunctionRoot/VirtualLocBtn");
                // The map point at the view's centre is the content's anchored position negated
                // and divided by the scale; the visitor must land within 3 units of it.
                AppRun.RunUntil(() => Vector2.Distance(MapService.Instance.UserMapPos, -content.anchoredPosition / MapService.Instance.curScale) < 3f,
                    "the visitor at the map's centre");
            }
            finally
            {
                // Clearing the offset even when the check fails keeps later tests on the real GPS
                // position.
                lbs.Offset = Vector2.zero;
            }
        }

        [Fact]
        public void PinShowsItsPopupWhichOpensThePlaceDetail()
        {
            // Taps the explore marker itself; its popup is checked by the introduction text, and
            // tapping the popup's name opens the place detail.
            AppRun.Run("click Points1/Item1/ExploreState(Clone)");
            AppRun.RunUntil(() => AppRun.Screen().Contains(Pop + "/Introduction  \"风琴博物馆里的老管风琴想考考你。\""), "the popup");
            AppRun.Run("click " + Pop + "/Name");
            AppRun.RunUntil(() => AppRun.Screen().Contains("GuiHeader(Clone)/Title  \"八卦楼\""), "the place detail");
            AppRun.Run("click PlaceDetailGui/Header/GuiHeader(Clone)/Back");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("PlaceDetailGui"), "the map again");
        }

        [Fact]
        public void ArrivingOpensTheExploreScreenAndLeavingClosesIt()
        {
            // Moving onto the explore point opens the explore screen by GPS alone, and moving off
            // closes it with no tap.
            AppRun.Run("gps 24.4493 118.0703");
            AppRun.RunUntil(() => AppRun.Screen().Contains("ExploreGui/Center"), "the explore screen");
            AppRun.Run("gps 24.4470 118.0680");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("ExploreGui"), "the explore screen to close");
        }

        [Fact]
        public void PlaceDetailLikesAndKeepsNotes()
        {
            // Opens place 3's detail directly, with no map tap needed.
            GuiManager.Instance.Open<PlaceDetailGui>(3);
            AppRun.RunUntil(() => AppRun.Screen().Contains("八卦楼的红色圆顶很好认。"), "the place's notes");
            Assert.Contains("Content/Intro  \"红色圆顶的标志建筑，现为鼓浪屿风琴博物馆。\"", AppRun.Screen());

            // The like count is expected to go from 0 to 1 and back to 0, so the place must start
            // with no like from this user.
            AppRun.Run("click Content/LikeBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains("LikeBtn/Nums  \"1\""), "the like");
            AppRun.Run("click Content/LikeBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains("LikeBtn/Nums  \"0\""), "the like taken back");

            // Reads the current note count from the dump so the check after posting expects
            // exactly one more.
            var notes = int.Parse(Regex.Match(AppRun.Screen(), "CommentBtn/Nums  \"(\\d+)\"").Groups[1].Value);
            AppRun.Run("type Content/InputField 值得再来");
            AppRun.RunUntil(() => AppRun.Screen().Contains("Talk  \"值得再来\""), "the new note");
            AppRun.RunUntil(() => AppRun.Screen().Contains("CommentBtn/Nums  \"" + (notes + 1) + "\""), "the count of notes");

            // A filtered word gives the hint, and the word must not appear anywhere on screen
            // afterwards.
            AppRun.Run("type Content/InputField 这里有赌博");
            AppRun.RunUntil(() => AppRun.Screen().Contains("评论不能包含敏感词汇"), "the word filter's hint");
            Assert.DoesNotContain("赌博", AppRun.Screen());

            // 101 characters, one past the 100-character limit the hint names.
            AppRun.Run("type Content/InputField " + new string('长', 101));
            AppRun.RunUntil(() => AppRun.Screen().Contains("评论字数最多100个字"), "the length hint");
            AppRun.Run("click PlaceDetailGui/Header/GuiHeader(Clone)/Back");
        }
        [Fact]
        public void CommentsScreenLikesAndSendsNotes()
        {
            const string Panel = "PublicCommentPanel(Clone)/";
            GuiManager.Instance.Open<PlaceDetailGui>(3);
            AppRun.RunUntil(() => AppRun.Screen().Contains("Content/CommentBtn"), "the place detail");
            AppRun.Run("click Content/CommentBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains(Panel + "CommentView/Content/Item0/Content"), "the comments screen");
            // The expected count after tapping is the toggle of the present one: a "0" expects
            // "1", anything else expects "0".
            var liked = AppRun.Screen().Contains("Item0/Love/Num  \"0\"") ? "1" : "0";
            AppRun.Run("click " + Panel + "CommentView/Content/Item0/Love");
            AppRun.RunUntil(() => AppRun.Screen().Contains("Item0/Love/Num  \"" + liked + "\""), "the comment's like");

            AppRun.Run("type " + Panel + "Bottom/InputField 管风琴真好听");
            // A sent note appears first, as Item0 of the list.
            AppRun.RunUntil(() => AppRun.Screen().Contains("Item0/Content  \"管风琴真好听\""), "the sent note on top");
            // Types an empty text, which must give the empty-note hint.
            AppRun.Run("type " + Panel + "Bottom/InputField \"\"");
            AppRun.RunUntil(() => AppRun.Screen().Contains("发送内容不能为空"), "the empty note's hint");
            AppRun.Run("click CommentsGui/Header/GuiHeader(Clone)/Back");
            AppRun.Run("click PlaceDetailGui/Header/GuiHeader(Clone)/Back");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("PlaceDetailGui"), "the map again");
        }

        [Fact]
        public void SearchFindsAPlaceByNameAndKeepsTheLastFive()
        {
            // Six searches, each ending with the place's popup on the map; each loop reopens the
            // search screen.
            foreach (var name in new[] { "日光岩", "菽庄花园", "八卦楼", "皓月园", "毓园", "龙头路" })
            {
                AppRun.Run("click SearchBtn");
                AppRun.RunUntil(() => AppRun.Screen().Contains("SearchGui/SearchField"), "the search screen");
                AppRun.Run("type SearchField " + name);
                AppRun.RunUntil(() => AppRun.Screen().Contains("instructionPop/Item1/Name  \"" + name + "\""), "the place " + name + " on the map");
            }
            AppRun.Run("click SearchBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains("HistoryItem(Clone)/Bg/Text  \"龙头路\""), "the history");
            var screen = AppRun.Screen();
            // The history keeps five entries, so the first search, 日光岩, has been dropped.
            Assert.Equal(5, Regex.Matches(screen, "HistoryItem\\(Clone\\)/Bg/Text").Count);
            Assert.DoesNotContain("Bg/Text  \"日光岩\"", screen);

            AppRun.Run("type SearchField 不存在的地方");
            AppRun.RunUntil(() => AppRun.Screen().Contains("请输入正确的景点或名称"), "the not-found hint");
            AppRun.Run("click SearchGui/CancleBtn");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("SearchGui"), "the search screen to close");
        }

        [Fact]
        public void PublicPlaceSheetListsNearestFirstAndItsTabsFilter()
        {
            const string Sheet = "PPlaceBottomViewGui(Clone)/";
            // Resets the GPS to the fixture's start point, since nearest-first order depends on
            // where the visitor stands.
            AppRun.Run("gps 24.4480 118.0690");
            AppRun.Run("click SearchBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains("SearchGui/Types"), "the search screen");
            AppRun.Run("click Types/ToiletBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains("RuleContent/Item1/ScenicSpot"), "the toilets");
            var screen = AppRun.Screen();
            Assert.Contains("RuleContent/Item0/ScenicSpot  \"龙头路公共卫生间\"", screen);
            Assert.Contains("RuleContent/Item1/ScenicSpot  \"鼓浪屿码头游客中心\"", screen);

            AppRun.Run("click SearchBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains("SearchGui/Types"), "the search screen");
            AppRun.Run("click Types/TrafficBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains("HadRuleContent/Item0/ScenicSpot  \"三丘田码头观光车站\""), "the bus stops");
            // The second tab of the sheet filters the list to ferry stops, replacing the bus stop
            // list.
            AppRun.Run("click " + Sheet + "HadRule/btns/Item1");
            AppRun.RunUntil(() => AppRun.Screen().Contains("HadRuleContent/Item0/ScenicSpot  \"钢琴码头轮渡站\""), "the ferry tab");
            Assert.DoesNotContain("ScenicSpot  \"三丘田码头观光车站\"", AppRun.Screen());

            AppRun.Run("click HadRuleContent/Item0");
            // Tapping a listed stop opens its popup, whose introduction joins distance and pier
            // name with "|".
            AppRun.RunUntil(() => AppRun.Screen().Contains("instructionPop/Item2/Introduction  \"282米|钢琴码头\""), "the ferry's popup");
        }

        [Fact]
        public void PopupOfAPhotoSpotOpensItsNoteAndOfAnOnlinePlaceItsDetail()
        {
            // A photo spot's popup opens its note screen, titled with the spot's name.
            SearchAndTapThePopup("日光岩观景台");
            AppRun.RunUntil(() => AppRun.Screen().Contains("NoteGui/Note/Items/Item1/Text"), "the photo spot's note");
            Assert.Contains("GuiHeader(Clone)/Title  \"日光岩观景台\"", AppRun.Screen());
            AppRun.Run("click NoteGui/Header/GuiHeader(Clone)/Back");

            // An online place's popup opens the public place detail rather than the note screen.
            SearchAndTapThePopup("风琴博物馆线上展厅");
            AppRun.RunUntil(() => AppRun.Screen().Contains("View/Time  \"全天\""), "the online place's detail");
            AppRun.Run("click PublicPlaceDetailGui/Center/View/BackBtn");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("PublicPlaceDetailGui"), "the detail to close");
        }

        /// <summary>
        /// Opens search, types the name and taps the popup it shows; callers then wait for the
        /// screen the popup opens.
        /// </summary>
        private static void SearchAndTapThePopup(string name)
        {
            AppRun.Run("click SearchBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains("SearchGui/SearchField"), "the search screen");
            AppRun.Run("type SearchField " + name);
            AppRun.RunUntil(() => AppRun.Screen().Contains("instructionPop/Item1/Name  \"" + name + "\""), "the popup of " + name);
            AppRun.Run("click instructionPop/Item1");
        }
    }

    /// <summary>The place detail without login: a note asks the visitor to log in.</summary>
    [FrameLoop]
    public class MapGuestTests
    {
        /// <summary>
        /// Has no fixture, so it starts its own app at the login screen and opens place 3 without a
        /// logged-in user.
        /// </summary>
        [Fact]
        public void NoteWithoutLoginAsksToLogIn()
        {
            AppRun.StartToLoginScreen();
            GuiManager.Instance.Open<PlaceDetailGui>(3);
            AppRun.RunUntil(() => AppRun.Screen().Contains("Content/InputField"), "the place detail");
            AppRun.Run("type Content/InputField 游客留言");
            AppRun.RunUntil(() => AppRun.Screen().Contains("请先登录您的账号"), "the login hint");
            // The note text must not reach the screen, so nothing was posted.
            Assert.DoesNotContain("游客留言", AppRun.Screen());
        }
    }
}
