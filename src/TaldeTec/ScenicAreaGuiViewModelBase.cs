/*
 * Holds the bindable data and one command for a scenic-area screen: ten values (six strings and
 * four Texture2D) and a GetScenicArea signal. Bind creates every backing field that the plain
 * value accessors, Read, Write and the Fill methods use, so it must run before any of them.
 * Callers either set values through the typed accessors or fire the command with
 * ExecuteGetScenicArea, which pushes a new GetScenicAreaCommand into the signal. Read and Write
 * persist only the six string values, under the same names Bind gives them, so the four textures
 * are left out in both directions.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class ScenicAreaGuiViewModelBase : ViewModel
    {
        /// <summary>
        /// Backing fields for the ten values; each is assigned in Bind, and the constructor shown
        /// leaves them untouched.
        /// </summary>
        private P<string> _LocationProperty;
        private P<string> _CopyrightProperty;
        private P<string> _OpenTimeProperty;
        private P<Texture2D> _IconProperty;
        private P<string> _VideoUrlProperty;
        private P<Texture2D> _LogoProperty;
        private P<string> _PresentationProperty;
        private P<string> _ScenicNameProperty;
        private P<Texture2D> _ScenicPicture1Property;
        private P<Texture2D> _ScenicPicture2Property;
        private Signal<GetScenicAreaCommand> _GetScenicArea;

        public ScenicAreaGuiViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        /// <summary>
        /// These accessors expose the field instance itself; the setter replaces the stored
        /// instance, and a later Bind overwrites it again with a fresh one.
        /// </summary>
        public virtual P<string> LocationProperty
        {
            get { return _LocationProperty; }
            set { _LocationProperty = value; }
        }

        public virtual P<string> CopyrightProperty
        {
            get { return _CopyrightProperty; }
            set { _CopyrightProperty = value; }
        }

        public virtual P<string> OpenTimeProperty
        {
            get { return _OpenTimeProperty; }
            set { _OpenTimeProperty = value; }
        }

        public virtual P<Texture2D> IconProperty
        {
            get { return _IconProperty; }
            set { _IconProperty = value; }
        }

        public virtual P<string> VideoUrlProperty
        {
            get { return _VideoUrlProperty; }
            set { _VideoUrlProperty = value; }
        }

        public virtual P<Texture2D> LogoProperty
        {
            get { return _LogoProperty; }
            set { _LogoProperty = value; }
        }

        public virtual P<string> PresentationProperty
        {
            get { return _PresentationProperty; }
            set { _PresentationProperty = value; }
        }

        public virtual P<string> ScenicNameProperty
        {
            get { return _ScenicNameProperty; }
            set { _ScenicNameProperty = value; }
        }

        public virtual P<Texture2D> ScenicPicture1Property
        {
            get { return _ScenicPicture1Property; }
            set { _ScenicPicture1Property = value; }
        }

        public virtual P<Texture2D> ScenicPicture2Property
        {
            get { return _ScenicPicture2Property; }
            set { _ScenicPicture2Property = value; }
        }

        /// <summary>
        /// Each plain-value accessor goes through the matching ...Property getter to its Value, so
        /// it throws a NullReferenceException if Bind has not yet created the instance; for
        /// example, Location = "North Gate" stores "North Gate" in LocationProperty.Value.
        /// </summary>
        public virtual string Location
        {
            get { return LocationProperty.Value; }
            set { LocationProperty.Value = value; }
        }

        public virtual string Copyright
        {
            get { return CopyrightProperty.Value; }
            set { CopyrightProperty.Value = value; }
        }

        public virtual string OpenTime
        {
            get { return OpenTimeProperty.Value; }
            set { OpenTimeProperty.Value = value; }
        }

        public virtual Texture2D Icon
        {
            get { return IconProperty.Value; }
            set { IconProperty.Value = value; }
        }

        public virtual string VideoUrl
        {
            get { return VideoUrlProperty.Value; }
            set { VideoUrlProperty.Value = value; }
        }

        public virtual Texture2D Logo
        {
            get { return LogoProperty.Value; }
            set { LogoProperty.Value = value; }
        }

        public virtual string Presentation
        {
            get { return PresentationProperty.Value; }
            set { PresentationProperty.Value = value; }
        }

        public virtual string ScenicName
        {
            get { return ScenicNameProperty.Value; }
            set { ScenicNameProperty.Value = value; }
        }

        public virtual Texture2D ScenicPicture1
        {
            get { return ScenicPicture1Property.Value; }
            set { ScenicPicture1Property.Value = value; }
        }

        public virtual Texture2D ScenicPicture2
        {
            get { return ScenicPicture2Property.Value; }
            set { ScenicPicture2Property.Value = value; }
        }

        /// <summary>
        /// Signal created in Bind with this view model as its owner.
        /// </summary>
        public virtual Signal<GetScenicAreaCommand> GetScenicArea
        {
            get { return _GetScenicArea; }
            set { _GetScenicArea = value; }
        }

        /// <summary>
        /// base.Bind runs first. Then the signal and the ten fields get new instances, each named
        /// with the same string that Read and Write use as its key. Calling Bind again discards the
        /// earlier instances.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            GetScenicArea = new Signal<GetScenicAreaCommand>(this);
            _LocationProperty = new P<string>(this, "Location");
            _CopyrightProperty = new P<string>(this, "Copyright");
            _OpenTimeProperty = new P<string>(this, "OpenTime");
            _IconProperty = new P<Texture2D>(this, "Icon");
            _VideoUrlProperty = new P<string>(this, "VideoUrl");
            _LogoProperty = new P<Texture2D>(this, "Logo");
            _PresentationProperty = new P<string>(this, "Presentation");
            _ScenicNameProperty = new P<string>(this, "ScenicName");
            _ScenicPicture1Property = new P<Texture2D>(this, "ScenicPicture1");
            _ScenicPicture2Property = new P<Texture2D>(this, "ScenicPicture2");
        }

        /// <summary>
        /// Each call builds a fresh, parameterless GetScenicAreaCommand and passes it to OnNext on
        /// the signal from Bind; if Bind has not run, the signal is null and the call throws.
        /// </summary>
        public virtual void ExecuteGetScenicArea ()
        {
            GetScenicArea.OnNext(new GetScenicAreaCommand());
        }

        /// <summary>
        /// Base state is read first, then the six strings in the same order Write stores them.
        /// Icon, Logo, ScenicPicture1 and ScenicPicture2 are not read, so they keep their current
        /// textures. Each assignment goes through a value setter, so Bind must already have run.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            Location = stream.DeserializeString("Location");
            Copyright = stream.DeserializeString("Copyright");
            OpenTime = stream.DeserializeString("OpenTime");
            VideoUrl = stream.DeserializeString("VideoUrl");
            Presentation = stream.DeserializeString("Presentation");
            ScenicName = stream.DeserializeString("ScenicName");
        }

        /// <summary>
        /// Mirrors Read: base state first, then the six string values under keys that match Bind's
        /// names; the four textures are not written.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Location", Location);
            stream.SerializeString("Copyright", Copyright);
            stream.SerializeString("OpenTime", OpenTime);
            stream.SerializeString("VideoUrl", VideoUrl);
            stream.SerializeString("Presentation", Presentation);
            stream.SerializeString("ScenicName", ScenicName);
        }

        /// <summary>
        /// Registers the signal under the name "GetScenicArea" with typeof(void) as its parameter
        /// type, matching the parameterless ExecuteGetScenicArea.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetScenicArea", GetScenicArea) { ParameterType = typeof(void) });
        }

        /// <summary>
        /// Lists all ten fields in declaration order with all four flags false, so unlike Read and
        /// Write it includes the textures. It reads the fields directly and so reports whatever
        /// instance Bind or a setter last stored.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_LocationProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CopyrightProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_OpenTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_VideoUrlProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LogoProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PresentationProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ScenicNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ScenicPicture1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ScenicPicture2Property, false, false, false, false));
        }
    }
}
