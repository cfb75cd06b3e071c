/*
 * Scene loader for Startup whose overrides only hand back the base coroutines.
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
    public class StartupLoader:StartupLoaderBase
    {
        /// <summary>
        /// Returning the base iterator means Startup loads and unloads with no extra steps and
        /// never reports progress.
        /// </summary>
        protected override IEnumerator LoadScene(Startup scene, Action<float, string> progressDelegate)
        {
            return base.LoadScene(scene, progressDelegate);
        }

        protected override IEnumerator UnloadScene(Startup scene, Action<float, string> progressDelegate)
        {
            return base.UnloadScene(scene, progressDelegate);
        }
    }
}
