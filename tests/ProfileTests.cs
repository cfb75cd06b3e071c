/*
 * Drives the running app through its user centre, profile editor, settings and help pages. It
 * sends text commands to AppRun and matches the screen text that comes back, where a labelled
 * object shows as its path, two spaces and its quoted text. ProfileStart logs one user in once for
 * the whole ProfileTests class. The tests here do not restart on their own, so several close what
 * they opened before they end. RestartToMainScreen keeps saved data, which lets stored profile and
 * settings values be checked after a fresh start. NicknameCoinTests logs in its own user and needs
 * no shared fixture.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>One start and SMS login shared by the profile, settings and help-page tests.</summary>
    public class ProfileStart
    {
        public ProfileStart()
        {
            AppRun.StartLoggedIn("13914140008"); // a user with no birthday yet
        }
    }

    /// <summary>User centre and profile, sound/shake/volume settings, static and help pages.</summary>
    [FrameLoop]
    public class ProfileTests : IClassFixture<ProfileStart>
    {
        /// <summary>
        /// The prefix ends with two spaces and the opening quote. Adding a name and a closing quote
        /// then matches that exact nickname, while the prefix alone matches any nickname.
        /// </summary>
        private const string Nickname = "UserCenterGui/UserDate/Nickname  \"";

        /// <summary>
        /// Opens a screen directly, without its menu path, and waits until some screen line ends
        /// with "/" plus the name. Because the newline must follow the name, only the object itself
        /// counts: child lines such as "SetUserInfoGui/Frame" and a copy named
        /// "SetUserInfoGui(Clone)" do not match.
        /// </summary>
        private static void Open(string gui)
        {
            GuiManager.Instance.OpenAsync(gui);
            AppRun.RunUntil(() => AppRun.Screen().Contains("/" + gui + "\n"), gui);
        }

        /// <summary>
        /// Starts the app again with the saved data kept, so the stored login token leads straight
        /// to the main screen. Any profile or settings values shown afterwards must have come back
        /// from storage.
        /// </summary>
        private static void RestartToMainScreen()
        {
            AppRun.Start(keepSavedData: true);
            AppRun.RunUntil(() => AppRun.Screen().Contains("MainGui/UIRoot/SiderBtns"), "the main screen from the saved token");
        }

        /// <summary>Runs the command with the app's log caught, and returns the log.</summary>
        private static string Logged(string command)
        {
            // The log is taken from Console.Error, which is swapped for a StringWriter for this
            // one command. The finally block puts the old writer back even if Run throws, so later
            // tests write to the real error stream again.
            var error = Console.Error;
            var log = new StringWriter();
            Console.SetError(log);
            try { AppRun.Run(command); }
            finally { Console.SetError(error); }
            return log.ToString();
        }

        /// <summary>
        /// Reads the number from a drag command's output such as "(slider 0.42)" with the invariant
        /// culture, so a comma-decimal locale cannot misread it. Output with no slider value leaves
        /// the group empty, and float.Parse then throws.
        /// </summary>
        private static float SliderValue(string dragOutput)
        {
            return float.Parse(Regex.Match(dragOutput, @"\(slider ([0-9.]+)\)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        [Fact]
        public void UserCentreEditsTheProfileAndARestartShowsIt()
        {
            AppRun.Run("click UserCenterEntry");
            // The pattern needs at least one character between the quotes, so this waits for a
            // non-empty nickname, not just the bare label.
            AppRun.RunUntil(() => Regex.IsMatch(AppRun.Screen(), Regex.Escape(Nickname) + "[^\"]+\""), "the nickname in the user centre");

            AppRun.Run("click UserCenterGui/UserDate");
            // The Sex toggle starts on, as stored. The click on Info/Sex below flips it, and the
            // check after the restart expects it off.
            AppRun.RunUntil(() => AppRun.Screen().Contains("EditPersonalInfoGui/Info/Sex  toggle on"), "the profile editor with the stored sex");
            // The nickname frame takes the typed name and NickArrow puts it back into the editor.
            // The user centre shows it only after EditPersonalInfoGui/Btn below.
            AppRun.Run("click Info/Nickname");
            AppRun.Run("type NickFrame/NicknameFrame 琴岛旅人");
            AppRun.Run("click NickFrame/NickArrow");
            AppRun.Run("type Info/Signature 听海的人");
            AppRun.Run("click Info/Sex");
            AppRun.Run("click Info/Birthday");
            AppRun.RunUntil(() => AppRun.Screen().Contains("Year/Content/Template90  \"1990年\" (scale 1.3)"), "the picker on its start date");
            AppRun.Run("drag SetBirthday/QtDatePicker/Year 0 290"); // five rows of 58 up: 1995
            // Each drag is a whole number of 58-unit rows: 290 is five rows for the month and 812
            // is fourteen rows for the day. Together with 1990 + 5 for the year, the expected
            // 1995-06-15 means month and day open on 1 (1 + 5 = 6, 1 + 14 = 15).
            AppRun.Run("drag SetBirthday/QtDatePicker/Month 0 290");
            AppRun.Run("drag SetBirthday/QtDatePicker/Day 0 812");
            // Gives the picker columns half a second before BirthdayBtn takes their values.
            AppRun.Wait(0.5f);
            AppRun.Run("click SetBirthday/BirthdayBtn");
            // The field is compared with ToShortDateString in the test's current culture, so both
            // must use the same culture. The value read here is kept so the restart check can look
            // for the same text.
            var birthday = Regex.Match(AppRun.Screen(), "Birthday/InputField  input \"([^\"]+)\"").Groups[1].Value;
            Assert.Equal(new DateTime(1995, 6, 15).ToShortDateString(), birthday);
            AppRun.Run("click EditPersonalInfoGui/Btn");
            AppRun.RunUntil(() => AppRun.Screen().Contains(Nickname + "琴岛旅人\""), "the new nickname in the user centre");

            // An 8×8 PNG written into the app's data folder is the image that gallery-pick hands
            // to the avatar picker when Frame/Icon is tapped.
            var avatar = Path.Combine(AppRun.DataFolder, "avatar.png");
            File.WriteAllBytes(avatar, new Texture2D(8, 8).EncodeToPNG());
            Open("SetUserInfoGui");
            AppRun.RunUntil(() => AppRun.Screen().Contains("SetUserInfoGui/Frame/Signature  input \"听海的人\""), "the signature to edit");
            AppRun.Run("gallery-pick " + avatar);
            AppRun.Run("click Frame/Icon");
            AppRun.Run("click Frame/SetUserInfoBtn");
            // The editor's Frame leaving the screen is what shows that the save finished.
            AppRun.RunUntil(() => !AppRun.Screen().Contains("SetUserInfoGui/Frame"), "the profile saved");

            RestartToMainScreen();
            AppRun.Run("click UserCenterEntry");
            // The new nickname and an avatar image must both show after a start that reads only
            // saved data.
            AppRun.RunUntil(() => AppRun.Screen().Contains(Nickname + "琴岛旅人\"")
                && AppRun.Screen().Contains("UserCenterGui/UserDate/Icon  image"), "the saved nickname and avatar after a restart");
            AppRun.Run("click UserCenterGui/UserDate");
            AppRun.RunUntil(() => AppRun.Screen().Contains("Birthday/InputField  input \"" + birthday + "\""), "the saved birthday after a restart");
            // The sex was flipped before saving, so the stored toggle must now read off.
            Assert.Contains("Info/Sex  toggle off", AppRun.Screen());
            // Closes the editor again, since the login and the open screens are shared with the
            // other tests of this class.
            AppRun.Run("click EditPersonalInfoGui/Btn");
        }

        [Fact]
        public void SettingsStayAfterARestartAndTheAudioAndShakeFollowThem()
        {
            AppRun.Run("click SiderBtns/SettingEntry");
            // Both toggles start on for this user. The two clicks below turn each one off.
            AppRun.RunUntil(() => AppRun.Screen().Contains("Options/Sound  toggle on") && AppRun.Screen().Contains("Options/Shake  toggle on"),
                "sound and shake on, as stored");
            AppRun.Run("click Options/Sound");
            AppRun.Run("click Options/Shake");
            // Each drag's output carries the slider value the app ended on. That value must later
            // match the music helpers and the restored settings screen.
            var music = SliderValue(AppRun.Run("drag Options/Music -30 0"));
            var voice = SliderValue(AppRun.Run("drag Options/Voice -20 0"));
            AppRun.Wait(1f);

            // Every music-type AudioHelper, inactive ones included (the true argument), must hold
            // the music slider's value to three decimal places. NotEmpty first, because Assert.All
            // passes on an empty list.
            var musicHelpers = AudioManager.Instance.GetComponentsInChildren<AudioHelper>(true)
                .Where(h => h.SoundType == AudioHelper.AudioHelperType.Music).ToList();
            Assert.NotEmpty(musicHelpers);
            Assert.All(musicHelpers, h => Assert.Equal(music, h.AudioMusicVolume, 3));
            // With shake turned off above, ShakeHelp.Shake must leave Handheld.vibrationCount as
            // it was.
            var vibrations = Handheld.vibrationCount;
            ShakeHelp.Instance.Shake();
            Assert.Equal(vibrations, Handheld.vibrationCount);

            RestartToMainScreen();
            AppRun.Run("click SiderBtns/SettingEntry");
            AppRun.RunUntil(() => AppRun.Screen().Contains("UserSettingGui/Options"), "the settings");
            var screen = AppRun.Screen();
            Assert.Contains("Options/Sound  toggle off", screen);
            Assert.Contains("Options/Shake  toggle off", screen);
            // The slider values are printed with the invariant culture, the same one SliderValue
            // parsed them with. For example, 0.5 is looked for as "slider 0.5" in any locale.
            Assert.Contains("Options/Music  slider " + music.ToString(System.Globalization.CultureInfo.InvariantCulture), screen);
            Assert.Contains("Options/Voice  slider " + voice.ToString(System.Globalization.CultureInfo.InvariantCulture), screen);
            AppRun.Run("click UserSettingGui/Back");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("UserSettingGui"), "the settings closed");
        }

        [Fact]
        public void HelpPagesOpenWithTheirHeaderAndCloseAndTheDialsReachTheDialer()
        {
            Open("UserSettingGui");
            AppRun.Run("click Links/Service");
            AppRun.RunUntil(() => AppRun.Screen().Contains("LawGui/Header/GuiHeader(Clone)/Title  \"用户协议\""), "the user agreement");
            Assert.Contains("LawGui/Content/Text  \"用户协议", AppRun.Screen());
            AppRun.Run("click LawGui/Header/GuiHeader(Clone)/Back");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("LawGui"), "the user agreement closed");

            AppRun.Run("click Links/Customer");
            AppRun.RunUntil(() => AppRun.Screen().Contains("CustomerGui/Top11"), "the customer page");
            // The dial is seen only as an Application.OpenURL line with a tel: address in the log
            // that Logged catches for that one click.
            Assert.Contains("Application.OpenURL: tel:110", Logged("click CustomerGui/Top11"));

            Open("AdvisoryGui");
            Assert.Contains("Application.OpenURL: tel:0000000000", Logged("click AdvisoryGui/Consult"));

            Open("ArProblemGui");
            // Each entry pairs a button under ArProblemGui with the page it opens, split at ':'.
            // For "ArFunction:OutRunArGui" the loop clicks ArProblemGui/ArFunction, waits for
            // OutRunArGui/Title, clicks OutRunArGui/Back and waits for the page to go.
            foreach (var entry in new[] { "ArFunction:OutRunArGui", "UnableArSignet:UnableArGui", "AgainAr:AgainArGui" })
            {
                // page is declared inside the loop, so each lambda below captures the page name of
                // its own pass.
                var page = entry.Split(':')[1];
                AppRun.Run("click ArProblemGui/" + entry.Split(':')[0]);
                AppRun.RunUntil(() => AppRun.Screen().Contains(page + "/Title"), page);
                AppRun.Run("click " + page + "/Back");
                AppRun.RunUntil(() => !AppRun.Screen().Contains(page), page + " closed");
            }

            // The guide is opened by publishing ShowGuideEvent on uFrame's event aggregator, with
            // no button tapped.
            uFrameKernel.EventAggregator.Publish(new ShowGuideEvent());
            AppRun.RunUntil(() => AppRun.Screen().Contains("GuideGui/KnowBtn"), "the guide");
            AppRun.Run("click GuideGui/KnowBtn");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("GuideGui"), "the guide closed");
        }

        [Fact]
        public void ANicknameWiderThanItsFieldIsTakenBack()
        {
            Open("EditPersonalInfoGui");
            AppRun.Wait(1.5f); // the profile the screen asks for on opening arrives and fills the fields
            // This is the nickname shown before the edit. After the refusal the nickname frame
            // must hold exactly this text again.
            var nickname = Regex.Match(AppRun.Screen(), "EditPersonalInfoGui/Info/Nickname  \"([^\"]*)\"").Groups[1].Value;
            AppRun.Run("click Info/Nickname");
            AppRun.Run("type NickFrame/NicknameFrame 鼓浪屿日光岩菽庄花园皓月园毓园龙头路八卦楼");
            AppRun.Run("click NickFrame/NickArrow");
            AppRun.RunUntil(() => AppRun.Screen().Contains("昵称过长，请重新输入"), "the toast 昵称过长，请重新输入", 10f);
            // The input holds the earlier nickname again: the too-wide text was taken back instead
            // of kept.
            Assert.Contains("NickFrame/NicknameFrame  input \"" + nickname + "\"", AppRun.Screen());
            // Closes the nickname frame, then the editor, so the shared session leaves this
            // screen.
            AppRun.Run("click NickFrame/NickClose");
            AppRun.Run("click EditPersonalInfoGui/Btn");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("EditPersonalInfoGui"), "the profile editor closed");
        }

        /// <summary>
        /// Each row gives the field path, the text typed into it and the toast expected for it. The
        /// first row goes through the nickname frame, the other two through the signature.
        /// </summary>
        [Theory]
        [InlineData("NicknameFrame/NicknameInputField", "鼓浪屿日光岩看海人", "昵称不能超过12个字符")]
        [InlineData("Frame/Signature", "一二三四五六七八九十一二三四五六七八九十一二三四五六七八九十一", "个性签名不能超过30字符")]
        [InlineData("Frame/Signature", "我是笨蛋", "个性签名不能包含敏感词汇")]
        public void ProfileMistakesShowTheirMessage(string field, string text, string toast)
        {
            Open("SetUserInfoGui");
            AppRun.Wait(1.5f); // the profile the screen asks for on opening arrives and fills the fields
            // A path starting with "Nickname" needs NameBtn to open its frame and NicknameBtn to
            // submit. A "Frame/…" path is submitted with SetUserInfoBtn.
            if (field.StartsWith("Nickname"))
                AppRun.Run("click Frame/NameBtn");
            AppRun.Run("type " + field + " " + text);
            AppRun.Run(field.StartsWith("Nickname") ? "click NicknameFrame/NicknameBtn" : "click Frame/SetUserInfoBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains(toast), "the toast " + toast, 10f);
            // The editor stays open after a refusal. For "NicknameFrame/NicknameInputField" the
            // check is "SetUserInfoGui/NicknameFrame"; for "Frame/Signature" it is
            // "SetUserInfoGui/Frame".
            Assert.Contains("SetUserInfoGui/" + field.Split('/')[0], AppRun.Screen());
            if (field.StartsWith("Nickname"))
                AppRun.Run("click NicknameFrame/NicknameClose");
            AppRun.Run("click Frame/Close");
            AppRun.RunUntil(() => !AppRun.Screen().Contains("SetUserInfoGui"), "the profile editor closed");
        }
    }
}

namespace TaldeTec.Tests
{
    /// <summary>A user who has renamed once needs coins (GetIsCanChangeNickname) to rename again.</summary>
    [FrameLoop]
    public class NicknameCoinTests
    {
        [Fact]
        public void RenamingAgainWithoutCoinsIsRefused()
        {
            // Logs in a separate user, whose current nickname is shown on NameBtn once the editor
            // has loaded.
            AppRun.StartLoggedIn("13700137000");
            GuiManager.Instance.OpenAsync("SetUserInfoGui");
            AppRun.RunUntil(() => AppRun.Screen().Contains("SetUserInfoGui/Frame/NameBtn  \"琴岛过客\""), "the profile editor");
            AppRun.Run("click Frame/NameBtn");
            AppRun.Run("type NicknameFrame/NicknameInputField 海上明月");
            AppRun.Run("click NicknameFrame/NicknameBtn");
            // The rename is refused with the coin toast instead of being applied.
            AppRun.RunUntil(() => AppRun.Screen().Contains("神奇币不够"), "the toast 神奇币不够", 10f);
            AppRun.Run("click NicknameFrame/NicknameClose");
            // The profile is still saved. The user centre must then show the old nickname
            // unchanged.
            AppRun.Run("click Frame/SetUserInfoBtn");
            AppRun.Run("click UserCenterEntry");
            AppRun.RunUntil(() => AppRun.Screen().Contains("UserCenterGui/UserDate/Nickname  \"琴岛过客\""), "the old nickname kept");
        }
    }
}
