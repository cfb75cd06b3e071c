/*
 * Holds one grade-history entry as four observable properties: Content, TimeDate and Time as text,
 * and Grade as an integer. It has no commands. Bind creates the four property objects, and the
 * plain accessors, Read and Write all go through them, so each needs Bind first. Read and Write
 * use the property names as stream keys in the same order, and FillProperties lists the four
 * properties for the framework.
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
    /// One entry of the user's grade history: its content, grade and time. The property objects,
    /// collections and signals are null until Bind runs.
    /// </summary>
    public class UserGradeInfoViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Backing field for ContentProperty; the other three fields follow the same pattern for
        /// their names.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _ContentProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _TimeDateProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _GradeProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _TimeProperty;
        
        public UserGradeInfoViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// This setter only swaps the field, so observers of the old property object are not
        /// carried over to the new one.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> ContentProperty
        {
            get
            {
                return this._ContentProperty;
            }
            set
            {
                this._ContentProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> TimeDateProperty
        {
            get
            {
                return this._TimeDateProperty;
            }
            set
            {
                this._TimeDateProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> GradeProperty
        {
            get
            {
                return this._GradeProperty;
            }
            set
            {
                this._GradeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> TimeProperty
        {
            get
            {
                return this._TimeProperty;
            }
            set
            {
                this._TimeProperty = value;
            }
        }
        
        /// <summary>
        /// Content, TimeDate and Time are plain strings; nothing here parses or checks the time
        /// text.
        /// </summary>
        public virtual string Content
        {
            get
            {
                return this.ContentProperty.Value;
            }
            set
            {
                this.ContentProperty.Value = value;
            }
        }
        
        public virtual string TimeDate
        {
            get
            {
                return this.TimeDateProperty.Value;
            }
            set
            {
                this.TimeDateProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Integer-valued, unlike the three text properties, so it is stored with SerializeInt and
        /// DeserializeInt.
        /// </summary>
        public virtual int Grade
        {
            get
            {
                return this.GradeProperty.Value;
            }
            set
            {
                this.GradeProperty.Value = value;
            }
        }
        
        public virtual string Time
        {
            get
            {
                return this.TimeProperty.Value;
            }
            set
            {
                this.TimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Each P is created with the same name that Read and Write use as its key. A second Bind
        /// replaces all four objects, so earlier subscribers stop seeing updates.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._ContentProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Content");
            this._TimeDateProperty = new uFrame.MVVM.ViewModels.P<string>(this, "TimeDate");
            this._GradeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Grade");
            this._TimeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Time");
        }
        
        /// <summary>
        /// Assigns through the public properties in the order Content, TimeDate, Grade, Time.
        /// Before Bind, the first assignment fails on a null property object.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.Content = stream.DeserializeString("Content");
            this.TimeDate = stream.DeserializeString("TimeDate");
            this.Grade = stream.DeserializeInt("Grade");
            this.Time = stream.DeserializeString("Time");
        }
        
        /// <summary>
        /// Writes the keys in the same order that Read reads them, so a round trip restores all
        /// four values.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Content", this.Content);
            stream.SerializeString("TimeDate", this.TimeDate);
            stream.SerializeInt("Grade", this.Grade);
            stream.SerializeString("Time", this.Time);
        }
        
        /// <summary>
        /// No commands are listed beyond the base's.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Lists the four properties in declaration order, each with the same four false flags.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ContentProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TimeDateProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._GradeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TimeProperty, false, false, false, false));
        }
    }
}
