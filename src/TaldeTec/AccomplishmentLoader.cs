/*
 * During Load, after base.Load has run, registers a newly created AccomplishmentService with the
 * container as a service.
 */
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using Assets.Code.Accomplishment.Dto;
using Assets.Code.Accomplishment.Services;
using TaldeTec;

namespace TaldeTec {
    /// <summary>
    /// 成就服务
    /// </summary>
    public class AccomplishmentLoader :AccomplishmentLoaderBase {
        public override void Load() {
            base.Load();
            Container.RegisterService(new Assets.Code.Accomplishment.Services.AccomplishmentService());
         }
    }
}
