// =====================================================
// uFrame Generated Component (Do not change)
// =====================================================
namespace TaldeTec
{
    using UniRx;
    using uFrame.Kernel;
    using Assets.Code.Mine.Dto;
    using UnityEngine;
    using Newtonsoft.Json;
    using Assets.Code;
    using Assets.Code.Mine.Services;
    
    
    public class RecordCountTextBase : uFrame.MVVM.Views.ViewComponent
    {
        
        /// <summary>
        /// A direct cast of the view's bound view model. A view bound to another view model type
        /// throws InvalidCastException, and an unbound view gives null.
        /// </summary>
        public virtual MyGradeRecordGuiViewModel MyGradeRecordGui
        {
            get
            {
                return (MyGradeRecordGuiViewModel)this.View.ViewModelObject;
            }
        }

        /// <summary>
        /// Publishes a new command on the view model's GetMyGradeRecords stream, with the view
        /// model set as the sender.
        /// </summary>
        public virtual void ExecuteGetMyGradeRecords()
        {
            this.MyGradeRecordGui.GetMyGradeRecords.OnNext(new GetMyGradeRecordsCommand() {Sender = this.MyGradeRecordGui});
        }

        /// <summary>
        /// Any sender the caller already set is overwritten before the command is published.
        /// </summary>
        public virtual void ExecuteGetMyGradeRecords(GetMyGradeRecordsCommand command)
        {
            command.Sender = this.MyGradeRecordGui;
            this.MyGradeRecordGui.GetMyGradeRecords.OnNext(command);
        }
    }
}
