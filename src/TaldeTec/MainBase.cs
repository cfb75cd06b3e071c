/*
 * Scene type for Main. It reports TaldeTecKernelScene as its default kernel scene and exposes its
 * settings object typed as MainSettings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.IOC;
using FensaBex.Common;
namespace TaldeTec
{
    public class MainBase : Scene
    {
        
        public MainBase()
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
        public virtual MainSettings Settings {
            get {
                return _SettingsObject as MainSettings;
            }
            set {
                _SettingsObject = value;
            }
        }
    }
}
