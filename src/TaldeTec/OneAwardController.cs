using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using uFrame.MVVM.Services;
using TaldeTec;
using TaldeTecGames;
using Assets.HP_HuoJuQuGanJue_2017_Unity.Scripts.Service.Lib.Http.Request;
using CalraNix;
using CalraNix.Utils;
using Ralvoto.Hub.Protocol;
using Ralvoto.Hub.Protocol.Auth;
using Ralvoto.Hub.Protocol.Cms;
using Ralvoto.Hub.Protocol.Cms.Contents;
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
            // Nothing beyond the base setup; the list controllers set every field of this view
            // model.
            base.InitializeOneAward(viewModel);
        }
    }
}
