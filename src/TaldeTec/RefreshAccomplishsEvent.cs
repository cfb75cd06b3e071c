/*
 * Refresh event with no fields of its own; publishing an instance is the whole signal.
 */
using Assets.Code.Accomplishment.Dto;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using Assets.Code.Accomplishment.Services;

namespace TaldeTec {
    /// <summary>
    /// 刷新成就列表
    /// </summary>
    public class RefreshAccomplishsEvent : RefreshAccomplishsEventBase {
        
        public RefreshAccomplishsEvent() {
        }
    }
}
