/*
 * Scene loader for CheckForUpdates that adds nothing to its base.
 */
using System;
using System.Collections.Generic;

using uFrame.Kernel;
using System.Collections;

namespace TaldeTec
{
    public class CheckForUpdatesLoader : CheckForUpdatesLoaderBase
    {

        /// <summary>
        /// Both overrides return the base iterators, which end at once, so loading and unloading do
        /// no work.
        /// </summary>
        protected override IEnumerator LoadScene(CheckForUpdates scene, Action<float, string> progressDelegate)
        {
            return base.LoadScene(scene, progressDelegate);
        }

        protected override IEnumerator UnloadScene(CheckForUpdates scene, Action<float, string> progressDelegate)
        {
            return base.UnloadScene(scene, progressDelegate);
        }

       
    }
}
