/*
 * A view model for the comment list: it holds ten property objects, a collection of
 * PublicCommentItemViewModel entries and four command signals. Bind creates all of them, so every
 * accessor and Execute method depends on Bind having run first. Read and Write handle the ten
 * values under fixed string keys that match the names given in Bind, and they handle the item
 * collection only when the stream is deep. FillCommands and FillProperties list the signals and
 * properties with their parameter types and flags. PublicCommentViewModel adds nothing and is the
 * concrete type that PublicCommentViewBase casts to.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Vuforia;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.Kernel.Serialization;
namespace TaldeTec
{
    public class PublicCommentViewModelBase : ViewModel
    {
        /// <summary>
        /// These backing fields stay null until Bind assigns them; the value accessors dereference
        /// them, so getting or setting, for example, CurPage before Bind throws
        /// NullReferenceException.
        /// </summary>
        private P<bool> _IsAddNewCommentProperty;
        private P<int> _PointStateTypeProperty;
        private P<int> _CurPageProperty;
        private P<string> _CommentNumProperty;
        private P<string> _LikeNumProperty;
        private P<bool> _IsLoveProperty;
        private P<int> _TypeIdProperty;
        private P<bool> _IsLoadMoreProperty;
        private P<bool> _IsRefreshViewProperty;
        private P<int> _CommentTypeProperty;
        /// <summary>
        /// Created in Bind. Read replaces its contents only for deep streams, and Write emits it
        /// only then.
        /// </summary>
        private ModelCollection<PublicCommentItemViewModel> _CommentItems;
        /// <summary>
        /// Signals are also null until Bind, so Execute methods called earlier throw
        /// NullReferenceException.
        /// </summary>
        private Signal<SetLoveCommand> _SetLove;
        private Signal<RefreshDataCommand> _RefreshData;
        private Signal<RefreshCommentCommand> _RefreshComment;
        private Signal<AddCommentCommand> _AddComment;
        
        /// <summary>
        /// Only hands the aggregator to the base class; no property, collection or signal is
        /// created here, because Bind does that.
        /// </summary>
        public PublicCommentViewModelBase(IEventAggregator aggregator)
            : base(aggregator)
        {
        }
        
        /// <summary>
        /// The virtual setter can swap the whole holder, but Bind assigns the backing field
        /// directly and does not pass through this setter or its overrides.
        /// </summary>
        public virtual P<bool> IsAddNewCommentProperty
        {
            get { return _IsAddNewCommentProperty; }
            set { _IsAddNewCommentProperty = value; }
        }
        
        public virtual P<int> PointStateTypeProperty
        {
            get { return _PointStateTypeProperty; }
            set { _PointStateTypeProperty = value; }
        }
        
        public virtual P<int> CurPageProperty
        {
            get { return _CurPageProperty; }
            set { _CurPageProperty = value; }
        }
        
        public virtual P<string> CommentNumProperty
        {
            get { return _CommentNumProperty; }
            set { _CommentNumProperty = value; }
        }
        
        public virtual P<string> LikeNumProperty
        {
            get { return _LikeNumProperty; }
            set { _LikeNumProperty = value; }
        }
        
        public virtual P<bool> IsLoveProperty
        {
            get { return _IsLoveProperty; }
            set { _IsLoveProperty = value; }
        }
        
        public virtual P<int> TypeIdProperty
        {
            get { return _TypeIdProperty; }
            set { _TypeIdProperty = value; }
        }
        
        public virtual P<bool> IsLoadMoreProperty
        {
            get { return _IsLoadMoreProperty; }
            set { _IsLoadMoreProperty = value; }
        }
        
        public virtual P<bool> IsRefreshViewProperty
        {
            get { return _IsRefreshViewProperty; }
            set { _IsRefreshViewProperty = value; }
        }
        
        public virtual P<int> CommentTypeProperty
        {
            get { return _CommentTypeProperty; }
            set { _CommentTypeProperty = value; }
        }
        
        /// <summary>
        /// Each value accessor reads or writes .Value on its holder rather than a field of its own,
        /// so the value lives in the holder that Bind created.
        /// </summary>
        public virtual bool IsAddNewComment
        {
            get { return IsAddNewCommentProperty.Value; }
            set { IsAddNewCommentProperty.Value = value; }
        }
        
        public virtual int PointStateType
        {
            get { return PointStateTypeProperty.Value; }
            set { PointStateTypeProperty.Value = value; }
        }
        
        public virtual int CurPage
        {
            get { return CurPageProperty.Value; }
            set { CurPageProperty.Value = value; }
        }
        
        public virtual string CommentNum
        {
            get { return CommentNumProperty.Value; }
            set { CommentNumProperty.Value = value; }
        }
        
        public virtual string LikeNum
        {
            get { return LikeNumProperty.Value; }
            set { LikeNumProperty.Value = value; }
        }
        
        public virtual bool IsLove
        {
            get { return IsLoveProperty.Value; }
            set { IsLoveProperty.Value = value; }
        }
        
        public virtual int TypeId
        {
            get { return TypeIdProperty.Value; }
            set { TypeIdProperty.Value = value; }
        }
        
        public virtual bool IsLoadMore
        {
            get { return IsLoadMoreProperty.Value; }
            set { IsLoadMoreProperty.Value = value; }
        }
        
        public virtual bool IsRefreshView
        {
            get { return IsRefreshViewProperty.Value; }
            set { IsRefreshViewProperty.Value = value; }
        }
        
        public virtual int CommentType
        {
            get { return CommentTypeProperty.Value; }
            set { CommentTypeProperty.Value = value; }
        }
        
        /// <summary>
        /// Gives direct access to the collection object; the setter swaps the whole instance, which
        /// later Read and Write calls then use.
        /// </summary>
        public virtual ModelCollection<PublicCommentItemViewModel> CommentItems
        {
            get { return _CommentItems; }
            set { _CommentItems = value; }
        }
        
        public virtual Signal<SetLoveCommand> SetLove
        {
            get { return _SetLove; }
            set { _SetLove = value; }
        }
        
        public virtual Signal<RefreshDataCommand> RefreshData
        {
            get { return _RefreshData; }
            set { _RefreshData = value; }
        }
        
        public virtual Signal<RefreshCommentCommand> RefreshComment
        {
            get { return _RefreshComment; }
            set { _RefreshComment = value; }
        }
        
        public virtual Signal<AddCommentCommand> AddComment
        {
            get { return _AddComment; }
            set { _AddComment = value; }
        }
        
        /// <summary>
        /// base.Bind runs first. Signals are assigned through their virtual property setters, so an
        /// override of SetLove's setter sees the new Signal. Property holders and CommentItems are
        /// assigned to their fields directly, which bypasses any override of IsLoveProperty's
        /// setter. Each holder's name string matches the key that Read and Write use for it.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            SetLove = new Signal<SetLoveCommand>(this);
            RefreshData = new Signal<RefreshDataCommand>(this);
            RefreshComment = new Signal<RefreshCommentCommand>(this);
            AddComment = new Signal<AddCommentCommand>(this);
            _IsAddNewCommentProperty = new P<bool>(this, "IsAddNewComment");
            _PointStateTypeProperty = new P<int>(this, "PointStateType");
            _CurPageProperty = new P<int>(this, "CurPage");
            _CommentNumProperty = new P<string>(this, "CommentNum");
            _LikeNumProperty = new P<string>(this, "LikeNum");
            _IsLoveProperty = new P<bool>(this, "IsLove");
            _TypeIdProperty = new P<int>(this, "TypeId");
            _IsLoadMoreProperty = new P<bool>(this, "IsLoadMore");
            _IsRefreshViewProperty = new P<bool>(this, "IsRefreshView");
            _CommentTypeProperty = new P<int>(this, "CommentType");
            _CommentItems = new ModelCollection<PublicCommentItemViewModel>(this, "CommentItems");
        }
        
        /// <summary>
        /// These four overloads publish commands without setting Sender. The view's Execute methods
        /// set Sender to the model before publishing.
        /// </summary>
        public virtual void ExecuteSetLove(int argument)
        {
            SetLove.OnNext(new SetLoveCommand() { Argument = argument});
        }
        
        public virtual void ExecuteRefreshData()
        {
            RefreshData.OnNext(new RefreshDataCommand());
        }
        
        public virtual void ExecuteRefreshComment()
        {
            RefreshComment.OnNext(new RefreshCommentCommand());
        }
        
        public virtual void ExecuteAddComment(PublicCommentItemViewModel argument)
        {
            AddComment.OnNext(new AddCommentCommand() { Argument = argument});
        }

        /// <summary>
        /// Reads the ten keys in the order Write emits them, after base.Read; each assignment goes
        /// through the value accessors, so Bind must already have run.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            IsAddNewComment = stream.DeserializeBool("IsAddNewComment");
            this.PointStateType = stream.DeserializeInt("PointStateType");
            CurPage = stream.DeserializeInt("CurPage");
            CommentNum = stream.DeserializeString("CommentNum");
            LikeNum = stream.DeserializeString("LikeNum");
            IsLove = stream.DeserializeBool("IsLove");
            TypeId = stream.DeserializeInt("TypeId");
            IsLoadMore = stream.DeserializeBool("IsLoadMore");
            IsRefreshView = stream.DeserializeBool("IsRefreshView");
            this.CommentType = stream.DeserializeInt("CommentType");
            if (stream.DeepSerialize)
            {
                // Clearing before AddRange makes a read replace the items instead of appending: 3
                // existing items and 2 serialized ones leave 2, not 5.
                CommentItems.Clear();
                CommentItems.AddRange(stream.DeserializeObjectArray<PublicCommentItemViewModel>("CommentItems"));
            }
        }

        /// <summary>
        /// Mirrors Read: base first, then the ten keys in the same order, and the item array only
        /// for deep streams, so shallow output carries no items.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsAddNewComment", IsAddNewComment);
            stream.SerializeInt("PointStateType", this.PointStateType);
            stream.SerializeInt("CurPage", CurPage);
            stream.SerializeString("CommentNum", CommentNum);
            stream.SerializeString("LikeNum", LikeNum);
            stream.SerializeBool("IsLove", IsLove);
            stream.SerializeInt("TypeId", TypeId);
            stream.SerializeBool("IsLoadMore", IsLoadMore);
            stream.SerializeBool("IsRefreshView", IsRefreshView);
            stream.SerializeInt("CommentType", this.CommentType);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<PublicCommentItemViewModel>("CommentItems", CommentItems);
            }
        }
        /// <summary>
        /// typeof(void) marks RefreshData and RefreshComment as taking no argument; int and
        /// PublicCommentItemViewModel match the Argument types used by ExecuteSetLove and
        /// ExecuteAddComment.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("SetLove", SetLove) {ParameterType = typeof(int)});
            list.Add(new ViewModelCommandInfo("RefreshData", RefreshData) {ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("RefreshComment", RefreshComment) {ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("AddComment", AddComment) {ParameterType = typeof(PublicCommentItemViewModel)});
        }

        /// <summary>
        /// Every scalar entry passes four false flags; only the CommentItems entry sets the first
        /// two to true, so whatever the framework ties to those flags applies to the collection
        /// alone.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IsAddNewCommentProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PointStateTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurPageProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CommentNumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LikeNumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsLoveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TypeIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsLoadMoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsRefreshViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CommentTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CommentItems, true, true, false, false));
        }
    }
    /// <summary>
    /// Concrete type named by PublicCommentViewBase.ViewModelType and its casts; it only forwards
    /// the aggregator to the base constructor.
    /// </summary>
    public class PublicCommentViewModel : PublicCommentViewModelBase
    {
        public PublicCommentViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
