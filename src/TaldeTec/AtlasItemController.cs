/*
 * Atlas item controller whose initialization and picture-click handling only pass through to the
 * base class, adding no behaviour of their own.
 */
using UnityEngine;

namespace TaldeTec
{
    public class AtlasItemController : AtlasItemControllerBase
    {
        /// <summary>
        /// Deferred System.Action InitializeAtlasItem
        /// </summary>
        public override void InitializeAtlasItem(AtlasItemViewModel viewModel)
        {
            base.InitializeAtlasItem(viewModel);
           
        }

        /// <summary>
        /// Deferred System.Action ClickPicture
        /// </summary>
        public override void ClickPicture(AtlasItemViewModel viewModel)
        {
            base.ClickPicture(viewModel);
        }
    }
}
