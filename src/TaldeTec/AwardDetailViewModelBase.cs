/*
 * Keeps an award's fields as observable properties, along with a collection of parameter view
 * models and four parameterless signals for refreshing the award and fetching, adding or deleting
 * its hint. Bind must run first, because it creates every property, the collection and the
 * signals, and the plain accessors and Execute methods all dereference them. Read and Write carry
 * grade, id, hint flag, name and explanation on every pass and the parameter list only on deep
 * passes; the detail image is never serialized. FillCommands and FillProperties report the same
 * members to uFrame.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using UniRx;
    
    /// <summary>
    /// The detail of an award: its id, grade, name, explanation, image, whether the user asked for
    /// a hint, and its parameters. The property objects, collections and signals are null until
    /// Bind runs.
    /// </summary>
    public class AwardDetailViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// The grade is kept as text, not a number, and is moved with DeserializeString and
        /// SerializeString.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _AwardGradeProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _AwardIdProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _UserAwardHintProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _AwardNameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _AwardExplainProperty;
        
        /// <summary>
        /// The image property is created and registered but never read or written by the stream, so
        /// after Read it keeps whatever texture it held before.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _AwardDetailImageProperty;
        
        /// <summary>
        /// Backing collection for AwardParameters; Bind creates it, and a deep Read replaces its
        /// contents rather than appending to them.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<AwardParameterViewModel> _AwardParameters;
        
        private uFrame.MVVM.ViewModels.Signal<RefreshAwardCommand> _RefreshAward;
        
        private uFrame.MVVM.ViewModels.Signal<DeleteAwardHintCommand> _DeleteAwardHint;
        
        private uFrame.MVVM.ViewModels.Signal<GetAwardHintCommand> _GetAwardHint;
        
        private uFrame.MVVM.ViewModels.Signal<AddAwardHintCommand> _AddAwardHint;
        
        public AwardDetailViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> AwardGradeProperty
        {
            get
            {
                return this._AwardGradeProperty;
            }
            set
            {
                this._AwardGradeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> AwardIdProperty
        {
            get
            {
                return this._AwardIdProperty;
            }
            set
            {
                this._AwardIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> UserAwardHintProperty
        {
            get
            {
                return this._UserAwardHintProperty;
            }
            set
            {
                this._UserAwardHintProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> AwardNameProperty
        {
            get
            {
                return this._AwardNameProperty;
            }
            set
            {
                this._AwardNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> AwardExplainProperty
        {
            get
            {
                return this._AwardExplainProperty;
            }
            set
            {
                this._AwardExplainProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> AwardDetailImageProperty
        {
            get
            {
                return this._AwardDetailImageProperty;
            }
            set
            {
                this._AwardDetailImageProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<AwardParameterViewModel> AwardParameters
        {
            get
            {
                return this._AwardParameters;
            }
            set
            {
                this._AwardParameters = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<RefreshAwardCommand> RefreshAward
        {
            get
            {
                return this._RefreshAward;
            }
            set
            {
                this._RefreshAward = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<DeleteAwardHintCommand> DeleteAwardHint
        {
            get
            {
                return this._DeleteAwardHint;
            }
            set
            {
                this._DeleteAwardHint = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetAwardHintCommand> GetAwardHint
        {
            get
            {
                return this._GetAwardHint;
            }
            set
            {
                this._GetAwardHint = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<AddAwardHintCommand> AddAwardHint
        {
            get
            {
                return this._AddAwardHint;
            }
            set
            {
                this._AddAwardHint = value;
            }
        }
        
        /// <summary>
        /// Each plain accessor like this one reads and writes the Value of its property object, so
        /// calling it before Bind dereferences null.
        /// </summary>
        public virtual string AwardGrade
        {
            get
            {
                return this.AwardGradeProperty.Value;
            }
            set
            {
                this.AwardGradeProperty.Value = value;
            }
        }
        
        public virtual int AwardId
        {
            get
            {
                return this.AwardIdProperty.Value;
            }
            set
            {
                this.AwardIdProperty.Value = value;
            }
        }
        
        public virtual bool UserAwardHint
        {
            get
            {
                return this.UserAwardHintProperty.Value;
            }
            set
            {
                this.UserAwardHintProperty.Value = value;
            }
        }
        
        public virtual string AwardName
        {
            get
            {
                return this.AwardNameProperty.Value;
            }
            set
            {
                this.AwardNameProperty.Value = value;
            }
        }
        
        public virtual string AwardExplain
        {
            get
            {
                return this.AwardExplainProperty.Value;
            }
            set
            {
                this.AwardExplainProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D AwardDetailImage
        {
            get
            {
                return this.AwardDetailImageProperty.Value;
            }
            set
            {
                this.AwardDetailImageProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The four signals go through their virtual setters, while properties and the
            // collection are assigned to fields directly, so a subclass override of a setter only
            // sees the signal assignments.
            this.RefreshAward = new uFrame.MVVM.ViewModels.Signal<RefreshAwardCommand>(this);
            this.DeleteAwardHint = new uFrame.MVVM.ViewModels.Signal<DeleteAwardHintCommand>(this);
            this.GetAwardHint = new uFrame.MVVM.ViewModels.Signal<GetAwardHintCommand>(this);
            this.AddAwardHint = new uFrame.MVVM.ViewModels.Signal<AddAwardHintCommand>(this);
            // Each property's name matches its accessor and, for the serialized ones, the stream
            // key.
            this._AwardGradeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "AwardGrade");
            this._AwardIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "AwardId");
            this._UserAwardHintProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "UserAwardHint");
            this._AwardNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "AwardName");
            this._AwardExplainProperty = new uFrame.MVVM.ViewModels.P<string>(this, "AwardExplain");
            this._AwardDetailImageProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "AwardDetailImage");
            // The collection is named AwardParameters, the key deep Read and Write use for the
            // array.
            this._AwardParameters = new uFrame.MVVM.ViewModels.ModelCollection<AwardParameterViewModel>(this, "AwardParameters");
        }
        
        /// <summary>
        /// Publishes a newly built RefreshAwardCommand to the signal's subscribers; the other three
        /// Execute methods follow the same pattern for their own commands, and all of them throw a
        /// null reference before Bind.
        /// </summary>
        public virtual void ExecuteRefreshAward()
        {
            this.RefreshAward.OnNext(new RefreshAwardCommand());
        }
        
        public virtual void ExecuteDeleteAwardHint()
        {
            this.DeleteAwardHint.OnNext(new DeleteAwardHintCommand());
        }
        
        public virtual void ExecuteGetAwardHint()
        {
            this.GetAwardHint.OnNext(new GetAwardHintCommand());
        }
        
        public virtual void ExecuteAddAwardHint()
        {
            this.AddAwardHint.OnNext(new AddAwardHintCommand());
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // The five scalar fields are read in the same order and under the same keys Write
            // uses; when a field is added, both lists must be kept in step.
            this.AwardGrade = stream.DeserializeString("AwardGrade");
            this.AwardId = stream.DeserializeInt("AwardId");
            this.UserAwardHint = stream.DeserializeBool("UserAwardHint");
            this.AwardName = stream.DeserializeString("AwardName");
            this.AwardExplain = stream.DeserializeString("AwardExplain");
            // The parameter list is touched only on a deep pass; on a shallow pass the existing
            // parameters stay.
            if (stream.DeepSerialize)
            {
                // Clearing before AddRange makes the stream's array replace the list; an empty
                // array leaves no parameters.
                this.AwardParameters.Clear();
                this.AwardParameters.AddRange(stream.DeserializeObjectArray<AwardParameterViewModel>("AwardParameters"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("AwardGrade", this.AwardGrade);
            stream.SerializeInt("AwardId", this.AwardId);
            stream.SerializeBool("UserAwardHint", this.UserAwardHint);
            stream.SerializeString("AwardName", this.AwardName);
            stream.SerializeString("AwardExplain", this.AwardExplain);
            // Written only on deep passes, matching Read, so a shallow round trip leaves the
            // reader's parameters unchanged.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("AwardParameters", this.AwardParameters);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // The command names given here match the signal properties, and typeof(void) records
            // that none of them takes an argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("RefreshAward", this.RefreshAward) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("DeleteAwardHint", this.DeleteAwardHint) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetAwardHint", this.GetAwardHint) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("AddAwardHint", this.AddAwardHint) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Every scalar property, including the unserialized image, is registered with all four
            // flags false.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardGradeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._UserAwardHintProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardExplainProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardDetailImageProperty, false, false, false, false));
            // Only the collection is registered with its first two flags true, as collections are
            // in the other classes.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardParameters, true, true, false, false));
        }
    }
}
