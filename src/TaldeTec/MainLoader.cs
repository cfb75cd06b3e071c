/*
 * Scene loader for Main whose overrides only hand back the base coroutines.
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
    public class MainLoader : MainLoaderBase
    {

        /// <summary>
        /// Returning the base iterator means Main loads and unloads with no extra steps and never
        /// reports progress.
        /// </summary>
        protected override IEnumerator LoadScene(Main scene, Action<float, string> progressDelegate)
        {
           
            return base.LoadScene(scene, progressDelegate);
        }

        protected override IEnumerator UnloadScene(Main scene, Action<float, string> progressDelegate)
        {
            return base.UnloadScene(scene, progressDelegate);
        }
    }
}
