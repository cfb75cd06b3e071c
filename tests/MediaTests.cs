/*
 * Starts the app once for every media test and collects its error output, so that tests can check
 * what the players and caches report. MediaStart is the fixture. It sends Console.Error into Log,
 * sets a GPS position, logs in and waits for the explore markers. It then puts the old error
 * writer back when the fixture is disposed. Each test in MediaTests uses that same start and log,
 * and its body runs on the frame loop's context. Log lines from earlier tests are still in the
 * log, so a wait that needs a new line must search only the text added after an offset.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FensaBex.Common;
using Newtonsoft.Json;
using StandIn;
using TaldeTec;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>One start and login for the media tests, with the log kept from the start on.</summary>
    public class MediaStart : IDisposable
    {
        public readonly StringWriter Log = new StringWriter();
        /// <summary>
        /// Holds the error writer from before the swap, so that Dispose can put it back.
        /// </summary>
        private readonly TextWriter _error = Console.Error;

        public MediaStart()
        {
            // The redirect comes before the start, so the log keeps lines from the whole start.
            // Synchronized puts every write through one lock, whichever thread writes.
            Console.SetError(TextWriter.Synchronized(Log));
            HostCommands.Execute("gps 24.4480 118.0690");
            AppRun.StartLoggedIn();
            // The tests tap ExploreState markers, so the fixture is not ready until they show.
            AppRun.RunUntil(() => AppRun.Screen().Contains("ExploreState(Clone)/Name"), "the explore markers");
        }

        public void Dispose()
        {
            Console.SetError(_error);
        }
    }

    /// <summary>The art, audio and video the app asks for, the players, and the caches they come from; the helpers' results.</summary>
    [FrameLoop]
    public class MediaTests : IClassFixture<MediaStart>
    {
        private readonly MediaStart _start;

        public MediaTests(MediaStart start)
        {
            _start = start;
        }

        /// <summary>
        /// Matches the line anywhere in the log since the start, so a line that an earlier step or
        /// test wrote also counts.
        /// </summary>
        private void RunUntilLogged(string line)
        {
            AppRun.RunUntil(() => _start.Log.ToString().Contains(line), "\"" + line + "\" in the log");
        }

        [Fact]
        public void StartAndMainScreenFindEveryBundleImageAndAudio()
        {
            // Each log line that reports a 404 or a missing asset counts as missing. Assert.Empty
            // prints them when it fails.
            var missing = _start.Log.ToString().Split('\n').Where(line => line.Contains("404 Not Found") || line.Contains("There is no asset"));
            Assert.Empty(missing);
            Assert.Contains(": plays Mapbackground", _start.Log.ToString());
        }

        [Fact]
        public void TheMusicPlayersPlayAndPauseAPlacesAudio()
        {
            // The map pin's popup (InstructionPop's MusicPlayFrameGui): a tap plays the place's audio, the next pauses it.
            AppRun.Run("click Points1/Item1/ExploreState(Clone)");
            AppRun.RunUntil(() => AppRun.Screen().Contains("instructionPop/Item3/MusicPlay"), "the popup's player");
            AppRun.Run("click instructionPop/Item3/MusicPlay");
            RunUntilLogged("AudioSource MusicHelper: plays place_3");
            AppRun.Run("click instructionPop/Item3/MusicPlay");
            RunUntilLogged("AudioSource MusicHelper: pauses place_3");
            // ExploreBottomGui's MusicPlayGui plays the place's audio as it opens; a tap pauses it.
            GuiManager.Instance.Open<ExploreBottomGui>(1, 2, new ExploreDto { Id = 2, Name = "八卦楼·风琴问答" });
            RunUntilLogged("AudioSource MusicPlay: plays place_3");
            AppRun.Run("click ExploreBottomGui/Img1/MusicPlay");
            RunUntilLogged("AudioSource MusicPlay: pauses place_3");
            // Played on to its end, the clip gives the player its play state back: the next tap plays it again.
            AppRun.Run("click ExploreBottomGui/Img1/MusicPlay");
            AppRun.Wait(3f);
            // Only the text after this offset is searched, because "plays place_3" was logged
            // earlier in this test and would end the wait at once.
            var logged = _start.Log.ToString().Length;
            AppRun.Run("click ExploreBottomGui/Img1/MusicPlay");
            AppRun.RunUntil(() => _start.Log.ToString().Substring(logged).Contains("AudioSource MusicPlay: plays place_3"), "the clip played again");
        }

        [Fact]
        public void TheIntroductionsVideoPlaysToItsEnd()
        {
            GuiManager.Instance.Open<IntroductionGui>();
            AppRun.RunUntil(() => AppRun.Screen().Contains("IntroductionGui/VideoBtn"), "the introduction");
            AppRun.Run("click IntroductionGui/VideoBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains("Controls/MaxTime  \"00:05\""), "the video's length");
            // The wait needs the playback to reach the length shown above, and it has 15 s instead
            // of the default 30 s.
            AppRun.RunUntil(() => AppRun.Screen().Contains("Controls/CurrentTime  \"00:05\""), "the video's end", 15f);
        }

        [Fact]
        public void AnImageIsFetchedOnceThenComesFromTheCache()
        {
            var first = ImageCacheService.Instance.LoadTexture2DFromServer("place_1.jpg");
            // The first load is a task that completes only while frames run.
            AppRun.RunUntil(() => first.IsCompleted, "the image");
            var second = ImageCacheService.Instance.LoadTexture2DFromServer("place_1.jpg");
            // The second load runs no frames, so it must already be complete, served from the
            // cache.
            Assert.True(second.IsCompleted);
            // The cache hands back the same texture object, not a second copy.
            Assert.Same(first.Result, second.Result);
        }

        /// <summary>The bundle listing the server stand-in serves and InitAssetBundles reads.</summary>
        [Fact]
        public void AbFileInfoGeneratorListsABundleFolderButNotItsOwnListing()
        {
            var folder = Path.Combine(AppRun.DataFolder, "bundles");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "gui"), "abc");
            File.WriteAllBytes(Path.Combine(folder, "audios"), new byte[5]);
            // The folder holds a stale listing under the same name as the output. The generator
            // must leave it out, so the total is 3 + 5 = 8 bytes.
            File.WriteAllText(Path.Combine(folder, "AbInfos.json"), "an old listing");
            AbFileInfoGenerator.Generate(folder, "AbInfos.json");
            var info = JsonConvert.DeserializeObject<AbInfo>(File.ReadAllText(Path.Combine(folder, "AbInfos.json")));
            Assert.Equal(new[] { "audios", "gui" }, info.AbFileInfos.Select(f => f.FileName).OrderBy(n => n));
            Assert.Equal(8, info.TotalSize);
            // The hash is written as upper-case hex of the file's bytes.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", info.AbFileInfos.Single(f => f.FileName == "gui").MD5);
        }
    }
}
