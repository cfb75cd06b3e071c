/*
 * Scene type for the update check. It reports TaldeTecKernelScene as its default kernel scene and
 * exposes its settings object typed as CheckForUpdatesSettings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.IOC;
using FensaBex.Common;
namespace TaldeTec
{
    public class CheckForUpdatesBase : Scene
    {
        
        public CheckForUpdatesBase()
        {
            
        }


        public override string DefaultKernelScene {
            get {
                return "TaldeTecKernelScene";
            }
        }

        /// <summary>
        /// The getter casts with "as", so a stored settings object of another type reads back as
        /// null.
        /// </summary>
        public virtual CheckForUpdatesSettings Settings {
            get {
                return _SettingsObject as CheckForUpdatesSettings;
            }
            set {
                _SettingsObject = value;
            }
        }
    }
}
