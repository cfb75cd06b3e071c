/*
 * Holds the state of a place-detail screen: a comment string, a place id, a collection of comment
 * item view models and eight command signals. Bind creates every signal, observable and the
 * collection, so the accessors that read their values fail before it runs. Read and Write move
 * Comment and PlaceId through a serializer stream under fixed keys and include the collection only
 * for deep serialization. FillCommands and FillProperties list the same members by name so the
 * framework can enumerate them.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
namespace TaldeTec {
    public class PlaceDetailInfoViewModelBase : ViewModel {
        /// <summary>
        /// Backing fields stay null until Bind; reading Comment or PlaceId before then throws
        /// NullReferenceException.
        /// </summary>
        private P<string> _CommentProperty;
        private P<int> _PlaceIdProperty;
        /// <summary>
        /// Child view models for the comment list; Read clears and refills it only on deep streams.
        /// </summary>
        private ModelCollection<PlaceCommentsItemViewModel> _PlaceCommentsItem;
        private Signal<PlaceIdChangeCommand> _PlaceIdChange;
        private Signal<PosBtnCommand> _PosBtn;
        private Signal<AllIntroBtnCommand> _AllIntroBtn;
        private Signal<ExploreBtnCommand> _ExploreBtn;
        private Signal<AudioBtnCommand> _AudioBtn;
        private Signal<CommentBtnCommand> _CommentBtn;
        private Signal<BackBtnCommand> _BackBtn;
        private Signal<LikeBtnCommand> _LikeBtn;
        public PlaceDetailInfoViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        /// <summary>
        /// The setter replaces the observable itself; Bind writes the backing field directly, so an
        /// override of this setter is not called there.
        /// </summary>
        public virtual P<string> CommentProperty {
            get {
                return _CommentProperty;
            }
            set {
                _CommentProperty = value;
            }
        }
        public virtual P<int> PlaceIdProperty {
            get {
                return _PlaceIdProperty;
            }
            set {
                _PlaceIdProperty = value;
            }
        }
        /// <summary>
        /// Reads and writes go through CommentProperty.Value, the observable that views such as
        /// PlaceCommentsInfoViewBase bind to.
        /// </summary>
        public virtual string Comment {
            get {
                return CommentProperty.Value;
            }
            set {
                CommentProperty.Value = value;
            }
        }
        public virtual int PlaceId {
            get {
                return PlaceIdProperty.Value;
            }
            set {
                PlaceIdProperty.Value = value;
            }
        }
        public virtual ModelCollection<PlaceCommentsItemViewModel> PlaceCommentsItem {
            get {
                return _PlaceCommentsItem;
            }
            set {
                _PlaceCommentsItem = value;
            }
        }
        public virtual Signal<PlaceIdChangeCommand> PlaceIdChange {
            get {
                return _PlaceIdChange;
            }
            set {
                _PlaceIdChange = value;
            }
        }
        public virtual Signal<PosBtnCommand> PosBtn {
            get {
                return _PosBtn;
            }
            set {
                _PosBtn = value;
            }
        }
        public virtual Signal<AllIntroBtnCommand> AllIntroBtn {
            get {
                return _AllIntroBtn;
            }
            set {
                _AllIntroBtn = value;
            }
        }
        public virtual Signal<ExploreBtnCommand> ExploreBtn {
            get {
                return _ExploreBtn;
            }
            set {
                _ExploreBtn = value;
            }
        }
        public virtual Signal<AudioBtnCommand> AudioBtn {
            get {
                return _AudioBtn;
            }
            set {
                _AudioBtn = value;
            }
        }
        public virtual Signal<CommentBtnCommand> CommentBtn {
            get {
                return _CommentBtn;
            }
            set {
                _CommentBtn = value;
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
        public virtual Signal<LikeBtnCommand> LikeBtn {
            get {
                return _LikeBtn;
            }
            set {
                _LikeBtn = value;
            }
        }
        /// <summary>
        /// base.Bind runs first. Signals are assigned through their virtual setters, while the
        /// observables and the collection are assigned to their fields directly. The names given to
        /// P and ModelCollection match the keys used in Read and Write.
        /// </summary>
        public override void Bind() {
            base.Bind();
            PlaceIdChange = new Signal<PlaceIdChangeCommand>(this);
            PosBtn = new Signal<PosBtnCommand>(this);
            AllIntroBtn = new Signal<AllIntroBtnCommand>(this);
            ExploreBtn = new Signal<ExploreBtnCommand>(this);
            AudioBtn = new Signal<AudioBtnCommand>(this);
            CommentBtn = new Signal<CommentBtnCommand>(this);
            BackBtn = new Signal<BackBtnCommand>(this);
            LikeBtn = new Signal<LikeBtnCommand>(this);
            _CommentProperty = new P<string>(this, "Comment");
            _PlaceIdProperty = new P<int>(this, "PlaceId");
            _PlaceCommentsItem = new ModelCollection<PlaceCommentsItemViewModel>(this, "PlaceCommentsItem");
        }
        /// <summary>
        /// Unlike the view's Execute methods, these send commands with no Sender set.
        /// </summary>
        public virtual void ExecutePlaceIdChange() {
            this.PlaceIdChange.OnNext(new PlaceIdChangeCommand());
        }
        public virtual void ExecutePosBtn() {
            this.PosBtn.OnNext(new PosBtnCommand());
        }
        public virtual void ExecuteAllIntroBtn() {
            this.AllIntroBtn.OnNext(new AllIntroBtnCommand());
        }
        public virtual void ExecuteExploreBtn() {
            this.ExploreBtn.OnNext(new ExploreBtnCommand());
        }
        public virtual void ExecuteAudioBtn() {
            this.AudioBtn.OnNext(new AudioBtnCommand());
        }
        public virtual void ExecuteCommentBtn() {
            this.CommentBtn.OnNext(new CommentBtnCommand());
        }
        public virtual void ExecuteBackBtn() {
            this.BackBtn.OnNext(new BackBtnCommand());
        }
        public virtual void ExecuteLikeBtn() {
            this.LikeBtn.OnNext(new LikeBtnCommand());
        }
        /// <summary>
        /// With DeepSerialize false, a stream holding Comment "hi" and PlaceId 3 sets those two
        /// values and leaves PlaceCommentsItem as it was. With DeepSerialize true, the old items
        /// are cleared first, so the list then holds only the deserialized ones.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            Comment = stream.DeserializeString("Comment");
            PlaceId = stream.DeserializeInt("PlaceId");
            if ((stream.DeepSerialize == true)) {
                PlaceCommentsItem.Clear();
                PlaceCommentsItem.AddRange(stream.DeserializeObjectArray<PlaceCommentsItemViewModel>("PlaceCommentsItem"));
            }
        }
        /// <summary>
        /// Mirrors Read: the collection is written only when DeepSerialize is true, so a shallow
        /// save holds just Comment and PlaceId.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Comment", Comment);
            stream.SerializeInt("PlaceId", PlaceId);
            if ((stream.DeepSerialize == true)) {
                stream.SerializeArray<PlaceCommentsItemViewModel>("PlaceCommentsItem", PlaceCommentsItem);
            }
        }
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Every command is listed with ParameterType typeof(void), and each name string
            // matches the property name of its signal.
            list.Add(new ViewModelCommandInfo("PlaceIdChange", PlaceIdChange) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("PosBtn", PosBtn) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("AllIntroBtn", AllIntroBtn) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ExploreBtn", ExploreBtn) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("AudioBtn", AudioBtn) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("CommentBtn", CommentBtn) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("BackBtn", BackBtn) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("LikeBtn", LikeBtn) {
                        ParameterType = typeof(void)});
        }
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All four flags are false for both scalar properties; only the collection entry sets
            // the first two to true.
            list.Add(new ViewModelPropertyInfo(_CommentProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlaceIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlaceCommentsItem, true, true, false, false));
        }
    }
}
