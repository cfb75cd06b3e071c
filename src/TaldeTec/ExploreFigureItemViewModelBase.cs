/*
 * Holds a figure item's four values as reactive property objects and makes them serializable and
 * discoverable by the framework. Bind creates one P object per value under a name equal to its
 * serialization key. The plain properties read and write through those objects' Value, and Read
 * and Write go through the plain properties, so all of them throw NullReferenceException until
 * Bind has run. FillProperties lists the same four objects, and no commands are declared.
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
    /// A figure that can be found at an explore point, and whether the user has it. The property
    /// objects, collections and signals are null until Bind runs.
    /// </summary>
    public class ExploreFigureItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Backing object for ExploreId; assigned by Bind or through the ExploreIdProperty setter.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _ExploreIdProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _FigureIdProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _IconNameProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsGotProperty;
        
        public ExploreFigureItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Setting this swaps the whole property object; ExploreId then reads and writes whichever
        /// object is held here, so a replacement made after Bind takes over from the one Bind
        /// created.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<int> ExploreIdProperty
        {
            get
            {
                return this._ExploreIdProperty;
            }
            set
            {
                this._ExploreIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> FigureIdProperty
        {
            get
            {
                return this._FigureIdProperty;
            }
            set
            {
                this._FigureIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> IconNameProperty
        {
            get
            {
                return this._IconNameProperty;
            }
            set
            {
                this._IconNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsGotProperty
        {
            get
            {
                return this._IsGotProperty;
            }
            set
            {
                this._IsGotProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through the virtual ExploreIdProperty getter rather than the field, so an override
        /// of that getter also changes what this value returns.
        /// </summary>
        public virtual int ExploreId
        {
            get
            {
                return this.ExploreIdProperty.Value;
            }
            set
            {
                this.ExploreIdProperty.Value = value;
            }
        }
        
        public virtual int FigureId
        {
            get
            {
                return this.FigureIdProperty.Value;
            }
            set
            {
                this.FigureIdProperty.Value = value;
            }
        }
        
        public virtual string IconName
        {
            get
            {
                return this.IconNameProperty.Value;
            }
            set
            {
                this.IconNameProperty.Value = value;
            }
        }
        
        public virtual bool IsGot
        {
            get
            {
                return this.IsGotProperty.Value;
            }
            set
            {
                this.IsGotProperty.Value = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first, then each value gets its object; the names given here are the same
        /// strings Read and Write use as keys, e.g. "IsGot" for IsGotProperty.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._ExploreIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ExploreId");
            this._FigureIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "FigureId");
            this._IconNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "IconName");
            this._IsGotProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsGot");
        }
        
        /// <summary>
        /// Keys and order match Write; each value is assigned through its plain setter, so the
        /// property objects from Bind must already exist.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.ExploreId = stream.DeserializeInt("ExploreId");
            this.FigureId = stream.DeserializeInt("FigureId");
            this.IconName = stream.DeserializeString("IconName");
            this.IsGot = stream.DeserializeBool("IsGot");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("ExploreId", this.ExploreId);
            stream.SerializeInt("FigureId", this.FigureId);
            stream.SerializeString("IconName", this.IconName);
            stream.SerializeBool("IsGot", this.IsGot);
        }
        
        /// <summary>
        /// Adds no command of its own, only what the base lists.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// All four values are listed with the same four false flags, unlike the figure collection
        /// in ExploreItemViewModelBase, which is listed with two true flags.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ExploreIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FigureIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IconNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsGotProperty, false, false, false, false));
        }
    }
}
