/*
 * Controller for a single backpack box entry; its initialization only passes to the base class.
 */
using UnityEngine;
using UniRx;
using TaldeTec;

namespace TaldeTec
{
    /// <summary>
    /// 背包Box子项GUI控制器
    /// </summary>
    public class BoxItemObjController : BoxItemObjControllerBase
    {
        public override void InitializeBoxItemObj(BoxItemObjViewModel viewModel)
        {
            base.InitializeBoxItemObj(viewModel);
        }
    }
}
