/*
 * Base scene loader for Startup whose load and unload coroutines both finish immediately.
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
    public class StartupLoaderBase : SceneLoader<Startup>
    {

        protected override IEnumerator LoadScene(Startup scene, Action<float, string> progressDelegate)
        {
            // yield break ends at once, without calling progressDelegate.
            yield break;
        }

        protected override IEnumerator UnloadScene(Startup scene, Action<float, string> progressDelegate)
        {
            yield break;
        }
    }
}
