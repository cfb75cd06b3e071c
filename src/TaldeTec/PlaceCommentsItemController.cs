/*
 * Controller for a single place-comment item; it adds nothing to its generated base, and its
 * initializer only forwards to the base implementation.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using uFrame.IOC;

namespace TaldeTec
{
    public partial class PlaceCommentsItemController : PlaceCommentsItemControllerBase
    {
        //默认无参构造
        public PlaceCommentsItemController()
        { }

        public override void InitializePlaceCommentsItem(PlaceCommentsItemViewModel viewModel)
        {
            //初始化
            base.InitializePlaceCommentsItem(viewModel);
        }
    }
}
