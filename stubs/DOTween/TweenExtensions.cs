// Stand-in for DG.Tweening.TweenExtensions (DOTween): control of a running tween.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        // Plays the tween again from its start values; a tween that was killed (as happens on completion
        // with auto-kill) stays dead.
        public static void Restart(this Tween t)
        {
            if (t != null) t.Restart();
        }
    }
}
