/*
 * View model for one situation entry: seven string values, each stored in a P<string> observable
 * created by Bind and exposed both as the property object and as a plain string. Read and Write
 * move those strings through the serializer under fixed keys, and FillProperties lists them for
 * the framework. Bind must run before any string accessor or Read is used, since each goes through
 * its property object. GeneralSituationView reads these values to fill one list row.
 */
using uFrame.MVVM.Attributes;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

namespace TaldeTec
{
    public class SituationItemViewModelBase : ViewModel {
        /// <summary>
        /// All seven fields stay null until Bind; before then, a getter or setter of the matching
        /// string property throws NullReferenceException.
        /// </summary>
        private P<string> _IntroProperty;
        private P<string> _VideoProperty;
        private P<string> _JsonProperty;
        private P<string> _NameProperty;
        private P<string> _TimeProperty;
        private P<string> _AddressProperty;
        private P<string> _CoverProperty;
        
        public SituationItemViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }
        
        /// <summary>
        /// The setter swaps the whole observable; bindings made against the old object are not
        /// moved to the new one.
        /// </summary>
        public virtual P<string> IntroProperty {
            get {
                return _IntroProperty;
            }
            set {
                _IntroProperty = value;
            }
        }
        
        public virtual P<string> VideoProperty {
            get {
                return _VideoProperty;
            }
            set {
                _VideoProperty = value;
            }
        }
        
        public virtual P<string> JsonProperty {
            get {
                return _JsonProperty;
            }
            set {
                _JsonProperty = value;
            }
        }
        
        public virtual P<string> NameProperty {
            get {
                return _NameProperty;
            }
            set {
                _NameProperty = value;
            }
        }
        
        public virtual P<string> TimeProperty {
            get {
                return _TimeProperty;
            }
            set {
                _TimeProperty = value;
            }
        }
        
        public virtual P<string> AddressProperty {
            get {
                return _AddressProperty;
            }
            set {
                _AddressProperty = value;
            }
        }
        
        public virtual P<string> CoverProperty {
            get {
                return _CoverProperty;
            }
            set {
                _CoverProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes the observable's Value rather than a plain field, so changes pass
        /// through P&lt;string&gt;.
        /// </summary>
        public virtual string Intro {
            get {
                return IntroProperty.Value;
            }
            set {
                IntroProperty.Value = value;
            }
        }
        
        public virtual string Video {
            get {
                return VideoProperty.Value;
            }
            set {
                VideoProperty.Value = value;
            }
        }
        
        public virtual string Json {
            get {
                return JsonProperty.Value;
            }
            set {
                JsonProperty.Value = value;
            }
        }
        
        public virtual string Name {
            get {
                return NameProperty.Value;
            }
            set {
                NameProperty.Value = value;
            }
        }
        
        public virtual string Time {
            get {
                return TimeProperty.Value;
            }
            set {
                TimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A null or empty Address makes GeneralSituationView draw the compact layout.
        /// </summary>
        public virtual string Address {
            get {
                return AddressProperty.Value;
            }
            set {
                AddressProperty.Value = value;
            }
        }
        
        /// <summary>
        /// GeneralSituationView passes this to the image cache; a null or empty value means no
        /// image is loaded.
        /// </summary>
        public virtual string Cover {
            get {
                return CoverProperty.Value;
            }
            set {
                CoverProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Each observable gets its own name, and the names match the keys used by Read and Write.
        /// </summary>
        public override void Bind() {
            base.Bind();
            _IntroProperty = new P<string>(this, "Intro");
            _VideoProperty = new P<string>(this, "Video");
            _JsonProperty = new P<string>(this, "Json");
            _NameProperty = new P<string>(this, "Name");
            _TimeProperty = new P<string>(this, "Time");
            _AddressProperty = new P<string>(this, "Address");
            _CoverProperty = new P<string>(this, "Cover");
        }
        
        /// <summary>
        /// Keys must stay identical to those in Write or values are lost on a round trip.
        /// Assignment goes through the string setters, so Bind must already have run.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            Intro = stream.DeserializeString("Intro");
            Video = stream.DeserializeString("Video");
            Json = stream.DeserializeString("Json");
            Name = stream.DeserializeString("Name");
            Time = stream.DeserializeString("Time");
            Address = stream.DeserializeString("Address");
            Cover = stream.DeserializeString("Cover");
        }
        
        /// <summary>
        /// Writes all seven values under the same keys, in the same order as Read.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Intro", Intro);
            stream.SerializeString("Video", Video);
            stream.SerializeString("Json", Json);
            stream.SerializeString("Name", Name);
            stream.SerializeString("Time", Time);
            stream.SerializeString("Address", Address);
            stream.SerializeString("Cover", Cover);
        }
        
        /// <summary>
        /// No commands are declared, so this only defers to the base.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Each property is registered with all four flags false. These are the fields created in
        /// Bind, so calling this before Bind would register nulls.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IntroProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_VideoProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_JsonProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AddressProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CoverProperty, false, false, false, false));
        }
    }
}
