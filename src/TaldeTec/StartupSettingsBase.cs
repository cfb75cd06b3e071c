/*
 * Generic scene settings bound to the Startup scene type, with no members of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using uFrame.Kernel;

namespace TaldeTec
{
    public class StartupSettingsBase : SceneSettings<Startup>
    {
        
    }
}
