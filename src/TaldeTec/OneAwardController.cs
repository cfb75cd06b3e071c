/*
 * Controller for one award entry in the award lists. Its initialization passes straight to the
 * base class, so entries get no extra setup here.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using uFrame.MVVM.Services;
using TaldeTec;
using Newtonsoft.Json;

namespace TaldeTec
{
    /// <summary>
    /// 单个奖励GUI 控制单
    /// </summary>
    public class OneAwardController : OneAwardControllerBase
    {
        public override void InitializeOneAward(OneAwardViewModel viewModel)
        {
            base.InitializeOneAward(viewModel);
        }
    }
}
