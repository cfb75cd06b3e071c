/*
 * Generic scene settings bound to the CheckForUpdates scene type, with no members of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using uFrame.Kernel;

namespace TaldeTec
{
    public class CheckForUpdatesSettingsBase : SceneSettings<CheckForUpdates>
    {
        
    }
}
