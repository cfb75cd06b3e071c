using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FensaBex.Common;
using StandIn;
using TaldeTec;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>Job 42: the art, audio and video the app asks for, the players, and the caches they come from.</summary>
    [FrameLoop]
    public class MediaTests
    {
        [Fact]
        public void StartAndMainScreenFindEveryBundleImageAndAudio()
        {
            var log = new StringWriter();
            var error = Console.Error;
            Console.SetError(TextWriter.Synchronized(log));
            try
            {
                AppRun.StartLoggedIn();
                AppRun.Wait(3f);
            }
            finally
            {
                Console.SetError(error);
            }
            var missing = log.ToString().Split('\n').Where(line => line.Contains("404 Not Found") || line.Contains("There is no asset"));
            Assert.Empty(missing);
            Assert.Contains(": plays Mapbackground", log.ToString());
        }

        [Fact]
        public void TheIntroductionsVideoPlaysToItsEnd()
        {
            AppRun.StartLoggedIn();
            GuiManager.Instance.Open<IntroductionGui>();
            AppRun.RunUntil(() => AppRun.Screen().Contains("IntroductionGui/VideoBtn"), "the introduction");
            AppRun.Run("click IntroductionGui/VideoBtn");
            AppRun.RunUntil(() => AppRun.Screen().Contains("Controls/MaxTime  \"00:05\""), "the video's length");
            AppRun.RunUntil(() => AppRun.Screen().Contains("Controls/CurrentTime  \"00:05\""), "the video's end", 15f);
        }

        [Fact]
        public void AnImageIsFetchedOnceThenComesFromTheCache()
        {
            AppRun.StartLoggedIn();
            var first = ImageCacheService.Instance.LoadTexture2DFromServer("place_1.jpg");
            AppRun.RunUntil(() => first.IsCompleted, "the image");
            var second = ImageCacheService.Instance.LoadTexture2DFromServer("place_1.jpg");
            Assert.True(second.IsCompleted);
            Assert.Same(first.Result, second.Result);
        }
    }
}
