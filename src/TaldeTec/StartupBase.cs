/*
 * Scene type for Startup. It reports TaldeTecKernelScene as its default kernel scene and exposes
 * its settings object typed as StartupSettings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.IOC;
using FensaBex.Common;
namespace TaldeTec
{
    public class StartupBase : Scene
    {
        
        public StartupBase()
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
        public virtual StartupSettings Settings {
            get {
                return _SettingsObject as StartupSettings;
            }
            set {
                _SettingsObject = value;
            }
        }
    }
}
