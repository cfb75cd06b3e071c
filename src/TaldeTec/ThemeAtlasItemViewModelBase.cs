/*
 * Wraps a single Texture2D picture in a holder that Bind creates, so Picture throws until Bind has
 * run. It adds nothing to serialization: Read and Write only call the base class, so the picture
 * is never stored in a stream and must be set again after a restore. FillCommands registers no
 * command, and FillProperties lists only the picture holder.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Reactive.Linq;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.Services;

// ReSharper disable once CheckNamespace
namespace TaldeTec  {
    public class ThemeAtlasItemViewModelBase : ViewModel
    {
        private P<Texture2D> _PictureProperty;
        
        public ThemeAtlasItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<Texture2D> PictureProperty
        {
            get { return _PictureProperty; }
            set { _PictureProperty =  value;}
        }
        
        public virtual Texture2D Picture
        {
            get { return PictureProperty.Value; }
            set { PictureProperty.Value = value; }
        }
        
        public override void Bind()
        {
            base.Bind();
            _PictureProperty = new P<Texture2D>(this, "Picture");
        }
        
        /// <summary>
        /// Only base class state is read here; Picture keeps its current value.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._PictureProperty, false, false, false, false));
        }
    }
}
