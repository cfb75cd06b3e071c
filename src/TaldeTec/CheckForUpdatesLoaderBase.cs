/*
 * Base scene loader for CheckForUpdates whose load and unload coroutines both finish immediately.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
using uFrame.IOC;
using FensaBex.Common;
namespace TaldeTec
{
    public class CheckForUpdatesLoaderBase : SceneLoader<CheckForUpdates>
    {

        protected override IEnumerator LoadScene(CheckForUpdates scene, Action<float, string> progressDelegate)
        {
            // yield break ends the coroutine at once and never calls progressDelegate.
            yield break;
        }

        protected override IEnumerator UnloadScene(CheckForUpdates scene, Action<float, string> progressDelegate)
        {
            yield break;
        }
    }
}
