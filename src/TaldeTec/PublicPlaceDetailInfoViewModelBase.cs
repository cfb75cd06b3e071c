/*
 * Holds the state of a public-place detail screen: title, intro, time and tip strings, an image
 * texture, a float height delta and a place id, plus IdChange and BackBtn signals. Bind creates
 * every signal and observable, so the value accessors throw until it has run. Read and Write carry
 * the six non-texture values through a serializer stream under fixed keys, and the Image texture
 * is part of neither. FillCommands and FillProperties expose the same members to the framework by
 * name.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;
namespace TaldeTec {
    public class PublicPlaceDetailInfoViewModelBase : ViewModel {
        /// <summary>
        /// All seven observables are null until Bind assigns them.
        /// </summary>
        private P<string> _TipStrProperty;
        /// <summary>
        /// Listed in FillProperties but neither written nor read by the serializer methods below,
        /// so a Read leaves the current texture as it was.
        /// </summary>
        private P<Texture2D> _ImageProperty;
        private P<float> _IntroDeltaHeightProperty;
        private P<int> _PublicPlaceIdProperty;
        private P<string> _IntroProperty;
        private P<string> _TitleProperty;
        private P<string> _TimeStrProperty;
        private Signal<IdChangeCommand> _IdChange;
        private Signal<BackBtnCommand> _BackBtn;
        public PublicPlaceDetailInfoViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        public virtual P<string> TipStrProperty {
            get {
                return _TipStrProperty;
            }
            set {
                _TipStrProperty = value;
            }
        }
        public virtual P<Texture2D> ImageProperty {
            get {
                return _ImageProperty;
            }
            set {
                _ImageProperty = value;
            }
        }
        public virtual P<float> IntroDeltaHeightProperty {
            get {
                return _IntroDeltaHeightProperty;
            }
            set {
                _IntroDeltaHeightProperty = value;
            }
        }
        public virtual P<int> PublicPlaceIdProperty {
            get {
                return _PublicPlaceIdProperty;
            }
            set {
                _PublicPlaceIdProperty = value;
            }
        }
        public virtual P<string> IntroProperty {
            get {
                return _IntroProperty;
            }
            set {
                _IntroProperty = value;
            }
        }
        public virtual P<string> TitleProperty {
            get {
                return _TitleProperty;
            }
            set {
                _TitleProperty = value;
            }
        }
        public virtual P<string> TimeStrProperty {
            get {
                return _TimeStrProperty;
            }
            set {
                _TimeStrProperty = value;
            }
        }
        /// <summary>
        /// Each value property reads and writes .Value on its observable, so it throws
        /// NullReferenceException before Bind.
        /// </summary>
        public virtual string TipStr {
            get {
                return TipStrProperty.Value;
            }
            set {
                TipStrProperty.Value = value;
            }
        }
        public virtual Texture2D Image {
            get {
                return ImageProperty.Value;
            }
            set {
                ImageProperty.Value = value;
            }
        }
        /// <summary>
        /// A plain float; nothing in this class derives, clamps or checks it.
        /// </summary>
        public virtual float IntroDeltaHeight {
            get {
                return IntroDeltaHeightProperty.Value;
            }
            set {
                IntroDeltaHeightProperty.Value = value;
            }
        }
        public virtual int PublicPlaceId {
            get {
                return PublicPlaceIdProperty.Value;
            }
            set {
                PublicPlaceIdProperty.Value = value;
            }
        }
        public virtual string Intro {
            get {
                return IntroProperty.Value;
            }
            set {
                IntroProperty.Value = value;
            }
        }
        public virtual string Title {
            get {
                return TitleProperty.Value;
            }
            set {
                TitleProperty.Value = value;
            }
        }
        public virtual string TimeStr {
            get {
                return TimeStrProperty.Value;
            }
            set {
                TimeStrProperty.Value = value;
            }
        }
        public virtual Signal<IdChangeCommand> IdChange {
            get {
                return _IdChange;
            }
            set {
                _IdChange = value;
            }
        }
        public virtual Signal<BackBtnCommand> BackBtn {
            get {
                return _BackBtn;
            }
            set {
                _BackBtn = value;
            }
        }
        /// <summary>
        /// Signals are set through their virtual setters and the observables through their fields.
        /// The name given to each P matches its key in Read and Write, except Image, which has no
        /// key there.
        /// </summary>
        public override void Bind() {
            base.Bind();
            IdChange = new Signal<IdChangeCommand>(this);
            BackBtn = new Signal<BackBtnCommand>(this);
            _TipStrProperty = new P<string>(this, "TipStr");
            _ImageProperty = new P<Texture2D>(this, "Image");
            _IntroDeltaHeightProperty = new P<float>(this, "IntroDeltaHeight");
            _PublicPlaceIdProperty = new P<int>(this, "PublicPlaceId");
            _IntroProperty = new P<string>(this, "Intro");
            _TitleProperty = new P<string>(this, "Title");
            _TimeStrProperty = new P<string>(this, "TimeStr");
        }
        /// <summary>
        /// Sends a new command with no Sender set.
        /// </summary>
        public virtual void ExecuteIdChange() {
            this.IdChange.OnNext(new IdChangeCommand());
        }
        public virtual void ExecuteBackBtn() {
            this.BackBtn.OnNext(new BackBtnCommand());
        }
        /// <summary>
        /// Each of the six values is read under the same key Write uses for it. For example, an
        /// IntroDeltaHeight saved as 12.5 by SerializeFloat comes back as 12.5 through
        /// DeserializeFloat.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            TipStr = stream.DeserializeString("TipStr");
            IntroDeltaHeight = stream.DeserializeFloat("IntroDeltaHeight");
            PublicPlaceId = stream.DeserializeInt("PublicPlaceId");
            Intro = stream.DeserializeString("Intro");
            Title = stream.DeserializeString("Title");
            TimeStr = stream.DeserializeString("TimeStr");
        }
        /// <summary>
        /// Writes the same six values on every call; nothing here depends on DeepSerialize, since
        /// the class holds no collections.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("TipStr", TipStr);
            stream.SerializeFloat("IntroDeltaHeight", IntroDeltaHeight);
            stream.SerializeInt("PublicPlaceId", PublicPlaceId);
            stream.SerializeString("Intro", Intro);
            stream.SerializeString("Title", Title);
            stream.SerializeString("TimeStr", TimeStr);
        }
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Both commands are listed with ParameterType typeof(void), and their names match the
            // signal properties.
            list.Add(new ViewModelCommandInfo("IdChange", IdChange) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("BackBtn", BackBtn) {
                        ParameterType = typeof(void)});
        }
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All seven observables are registered with every flag false, Image included.
            list.Add(new ViewModelPropertyInfo(_TipStrProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ImageProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroDeltaHeightProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PublicPlaceIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TitleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TimeStrProperty, false, false, false, false));
        }
    }
}
