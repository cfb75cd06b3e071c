/*
 * Logs a video URL and passes it to the QtVideoPlayer assigned on this component.
 */
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using FensaBex.Common;
namespace TaldeTec
{
    public class ScenicAreaNode : ScenicAreaNodeBase
    {
        #region PRIVATE
        /// <summary>
        /// Must be assigned before SetUrl is called, or the call throws NullReferenceException.
        /// </summary>
        public QtVideoPlayer QtVideoPlayer;
        #endregion
        #region PROPERTIES
        #endregion
        #region OVERRIDES

        #endregion

        #region PUBLIC METHOD
        public void SetUrl(string url)
        {
            MonoBehaviour.print(url);
            QtVideoPlayer.SetUrl(url);
        }

        #endregion
    }

}
