/*
 * A view for the comment list: it seeds ten PublicCommentViewModel values from inspector fields
 * and binds five of them to Text components, a Toggle and overridable handlers. It also exposes
 * Execute methods that push commands into the view model's signals. Commands sent from these
 * methods always carry this view's model as Sender. Parameterless overloads build a new command,
 * argument overloads wrap the value in a new command, and command overloads overwrite Sender on
 * the command they are given. CommentNum and IsLove are each bound twice under a single flag.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Vuforia;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
namespace TaldeTec
{
    public class PublicCommentViewBase : ViewBase
    {
        /// <summary>
        /// Starting values through _CommentType; InitializeViewModel copies each into the view
        /// model once, when the model is initialized.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public bool _IsAddNewComment;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _PointStateType;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _CurPage;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _CommentNum;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _LikeNum;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public bool _IsLove;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _TypeId;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _IsLoadMore;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _IsRefreshView;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _CommentType;
        /// <summary>
        /// Passed as the third BindProperty argument for CommentNum; the other OnlyWhenChanged
        /// fields do the same for their own property.
        /// </summary>
        [SerializeField]
        [UFGroup("CommentNum")]
        [HideInInspector]
        [FormerlySerializedAs("_CommentNumonlyWhenChanged")]
        protected bool _CommentNumOnlyWhenChanged;
        [SerializeField]
        [FormerlySerializedAs("_IsAddNewCommentonlyWhenChanged")]
        [UFGroup("IsAddNewComment")]
        [HideInInspector]
        protected bool _IsAddNewCommentOnlyWhenChanged;
        /// <summary>
        /// Text bound to LikeNum. LikeNum has no handler binding, so this is its only link to the
        /// view.
        /// </summary>
        [UFGroup("LikeNum")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_LikeNuminput")]
        protected Text _LikeNumInput;
        [HideInInspector]
        [UFGroup("IsRefreshView")]
        [FormerlySerializedAs("_IsRefreshViewonlyWhenChanged")]
        [SerializeField]
        protected bool _IsRefreshViewOnlyWhenChanged;
        [UFGroup("IsLove")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_IsLoveonlyWhenChanged")]
        protected bool _IsLoveOnlyWhenChanged;
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_CommentNuminput")]
        [UFGroup("CommentNum")]
        protected Text _CommentNumInput;
        /// <summary>
        /// Bound to IsLove in the last step of Bind, in addition to the IsLoveChanged handler
        /// binding; both depend on _BindIsLove.
        /// </summary>
        [FormerlySerializedAs("_IsLovetoggle")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("IsLove")]
        protected Toggle _IsLoveToggle;
        /// <summary>
        /// Each flag defaults to true. _BindCommentNum and _BindIsLove each control two bindings,
        /// so clearing one removes both its handler and its UI link.
        /// </summary>
        [UFToggleGroup("CommentNum")]
        [HideInInspector]
        public bool _BindCommentNum = true;
        [HideInInspector]
        [UFToggleGroup("IsAddNewComment")]
        public bool _BindIsAddNewComment = true;
        [HideInInspector]
        [UFToggleGroup("LikeNum")]
        public bool _BindLikeNum = true;
        [HideInInspector]
        [UFToggleGroup("IsRefreshView")]
        public bool _BindIsRefreshView = true;
        [UFToggleGroup("IsLove")]
        [HideInInspector]
        public bool _BindIsLove = true;
        
        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }
        
        public override Type ViewModelType
        {
            get { return typeof(PublicCommentViewModel); }
        }
        
        /// <summary>
        /// Hard cast of ViewModelObject, used by Bind and by every Execute method; a model of
        /// another type throws InvalidCastException.
        /// </summary>
        public PublicCommentViewModel PublicComment
        {
            get { return (PublicCommentViewModel)ViewModelObject;}
        }
        
        /// <summary>
        /// Base setup runs first, then all ten fields overwrite the matching properties, so the
        /// inspector values are the model's starting state.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedViewModel = ((PublicCommentViewModel)(model));
            typedViewModel.IsAddNewComment = _IsAddNewComment;
            typedViewModel.PointStateType = _PointStateType;
            typedViewModel.CurPage = _CurPage;
            typedViewModel.CommentNum = _CommentNum;
            typedViewModel.LikeNum = _LikeNum;
            typedViewModel.IsLove = _IsLove;
            typedViewModel.TypeId = _TypeId;
            typedViewModel.IsLoadMore = _IsLoadMore;
            typedViewModel.IsRefreshView = _IsRefreshView;
            typedViewModel.CommentType = _CommentType;
        }
        
        /// <summary>
        /// Runs base.Bind, then up to seven bindings in a fixed order. PointStateType, CurPage,
        /// TypeId, IsLoadMore and CommentType are seeded but get no binding here.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindCommentNum)
            {
                this.BindProperty(PublicComment.CommentNumProperty, CommentNumChanged,_CommentNumOnlyWhenChanged);
            }
            if (_BindIsAddNewComment)
            {
                this.BindProperty(PublicComment.IsAddNewCommentProperty, IsAddNewCommentChanged,_IsAddNewCommentOnlyWhenChanged);
            }
            if (_BindLikeNum)
            {
                this.BindTextToProperty(_LikeNumInput, PublicComment.LikeNumProperty);
            }
            if (_BindIsRefreshView)
            {
                this.BindProperty(PublicComment.IsRefreshViewProperty, IsRefreshViewChanged,_IsRefreshViewOnlyWhenChanged);
            }
            if (_BindIsLove)
            {
                this.BindProperty(PublicComment.IsLoveProperty, IsLoveChanged,_IsLoveOnlyWhenChanged);
            }
            // Second binding on CommentNum: the Text shows the value, while CommentNumChanged,
            // bound earlier, also receives it.
            if (_BindCommentNum)
            {
                this.BindTextToProperty(_CommentNumInput, PublicComment.CommentNumProperty);
            }
            if (_BindIsLove)
            {
                // Links the Toggle to the same IsLove property that IsLoveChanged observes, so
                // both the handler and the Toggle follow it.
                this.BindToggleToProperty(_IsLoveToggle, PublicComment.IsLoveProperty);
            }
        }
        
        /// <summary>
        /// The four change handlers are empty hooks for subclasses; each receives the value type of
        /// its bound property.
        /// </summary>
        public virtual void CommentNumChanged(string arg1)
        {
        }
        
        public virtual void IsAddNewCommentChanged(bool arg1)
        {
        }
        
        public virtual void IsRefreshViewChanged(bool arg1)
        {
        }
        
        public virtual void IsLoveChanged(bool arg1)
        {
        }
        
        /// <summary>
        /// Builds a new command with Sender set to this view's model. The view model's own
        /// ExecuteRefreshData sends one with no Sender.
        /// </summary>
        public virtual void ExecuteRefreshData()
        {
            PublicComment.RefreshData.OnNext(new RefreshDataCommand() { Sender = PublicComment });
        }
        
        public virtual void ExecuteRefreshComment()
        {
            PublicComment.RefreshComment.OnNext(new RefreshCommentCommand() { Sender = PublicComment });
        }
        
        /// <summary>
        /// Overwrites any Sender already on the caller's command before publishing; a null command
        /// throws NullReferenceException at this assignment.
        /// </summary>
        public virtual void ExecuteSetLove(SetLoveCommand command)
        {
            command.Sender = PublicComment;
            PublicComment.SetLove.OnNext(command);
        }
        
        public virtual void ExecuteRefreshData(RefreshDataCommand command)
        {
            command.Sender = PublicComment;
            PublicComment.RefreshData.OnNext(command);
        }
        
        public virtual void ExecuteRefreshComment(RefreshCommentCommand command)
        {
            command.Sender = PublicComment;
            PublicComment.RefreshComment.OnNext(command);
        }
        
        public virtual void ExecuteAddComment(AddCommentCommand command)
        {
            command.Sender = PublicComment;
            PublicComment.AddComment.OnNext(command);
        }
        
        /// <summary>
        /// Wraps the int in a new command; for example, ExecuteSetLove(3) publishes a
        /// SetLoveCommand with Argument 3 and Sender PublicComment.
        /// </summary>
        public virtual void ExecuteSetLove(int arg)
        {
            PublicComment.SetLove.OnNext((new SetLoveCommand() { Sender = PublicComment, Argument = arg}));
        }
        
        /// <summary>
        /// Wraps the item model as the command's Argument; the item itself is not added to
        /// CommentItems here.
        /// </summary>
        public virtual void ExecuteAddComment(PublicCommentItemViewModel arg)
        {
            PublicComment.AddComment.OnNext((new AddCommentCommand() { Sender = PublicComment, Argument = arg}));
        }
    }
}
