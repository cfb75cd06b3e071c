/*
 * Base for panels that pause the "Mapbackground" audio when opened and, as soon as Close is
 * called, play it again on loop.
 */
using TaldeTec;

namespace FensaBex.Common
{
    public abstract class BaseArScanGui : BaseGui
    {
        public override void Open()
        {
            base.Open();
            AudioManager.Instance.PauseAudio("Mapbackground");
        }
        public override void Close()
        {
            base.Close();
            AudioManager.Instance.PlayMusic("Mapbackground", true, true).mAudioSource.loop = true;
        }
    }
}
