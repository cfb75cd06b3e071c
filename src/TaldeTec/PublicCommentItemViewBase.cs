/*
 * A list-item view for one comment: it copies inspector-set values into a newly attached
 * PublicCommentItemViewModel, then links some of that model's properties to UI Text components or
 * to overridable change handlers. InitializeViewModel seeds ten values. Bind reads the model back
 * through the PublicCommentItem cast and adds up to six bindings, each switched by its own _BindX
 * flag. IsLove and UserIcon go to empty virtual handlers, so any visible reaction to them has to
 * come from a subclass override.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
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
    public class PublicCommentItemViewBase : ViewBase
    {
        /// <summary>
        /// The ten fields from here through _CommentId are starting values only;
        /// InitializeViewModel copies each one into the matching view model property, and later
        /// changes to these fields do not reach the model.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _UserName;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public int _CommentType;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public long _UserId;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _LoveNum;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _UserIcon;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public DateTime _DateTime;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Content;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _IsLove;
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public string _Time;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public int _CommentId;
        /// <summary>
        /// Passed unchanged as the third argument of the IsLove BindProperty call;
        /// _UserIconOnlyWhenChanged plays the same role for UserIcon.
        /// </summary>
        [HideInInspector]
        [UFGroup("IsLove")]
        [SerializeField]
        [FormerlySerializedAs("_IsLoveonlyWhenChanged")]
        protected bool _IsLoveOnlyWhenChanged;
        /// <summary>
        /// Target of BindTextToProperty for Time; the UserName, Content and LoveNum Text fields
        /// below are used the same way for their own properties.
        /// </summary>
        [FormerlySerializedAs("_Timeinput")]
        [UFGroup("Time")]
        [SerializeField]
        [HideInInspector]
        protected Text _TimeInput;
        [SerializeField]
        [FormerlySerializedAs("_UserNameinput")]
        [UFGroup("UserName")]
        [HideInInspector]
        protected Text _UserNameInput;
        [HideInInspector]
        [UFGroup("UserIcon")]
        [SerializeField]
        [FormerlySerializedAs("_UserIcononlyWhenChanged")]
        protected bool _UserIconOnlyWhenChanged;
        [SerializeField]
        [FormerlySerializedAs("_Contentinput")]
        [HideInInspector]
        [UFGroup("Content")]
        protected Text _ContentInput;
        [SerializeField]
        [FormerlySerializedAs("_LoveNuminput")]
        [HideInInspector]
        [UFGroup("LoveNum")]
        protected Text _LoveNumInput;
        /// <summary>
        /// Each _BindX flag is true by default and gates exactly one binding in Bind; clearing one
        /// leaves that property unbound, and its matching Text or OnlyWhenChanged field is then
        /// unused.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("IsLove")]
        public bool _BindIsLove = true;
        [HideInInspector]
        [UFToggleGroup("Time")]
        public bool _BindTime = true;
        [UFToggleGroup("UserName")]
        [HideInInspector]
        public bool _BindUserName = true;
        [UFToggleGroup("UserIcon")]
        [HideInInspector]
        public bool _BindUserIcon = true;
        [HideInInspector]
        [UFToggleGroup("Content")]
        public bool _BindContent = true;
        [HideInInspector]
        [UFToggleGroup("LoveNum")]
        public bool _BindLoveNum = true;
        
        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }
        
        /// <summary>
        /// This must name the same type that PublicCommentItem and InitializeViewModel cast to, or
        /// those casts fail at runtime.
        /// </summary>
        public override Type ViewModelType
        {
            get { return typeof(PublicCommentItemViewModel); }
        }
        
        /// <summary>
        /// Hard cast of ViewModelObject: another model type throws InvalidCastException, and a null
        /// model yields null, so the first property access in Bind would throw.
        /// </summary>
        public PublicCommentItemViewModel PublicCommentItem
        {
            get { return (PublicCommentItemViewModel)ViewModelObject;}
        }
        
        /// <summary>
        /// Base initialization runs first, then the ten serialized fields overwrite the matching
        /// properties, so inspector values replace anything base set for them.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedViewModel = ((PublicCommentItemViewModel)(model));
            typedViewModel.UserName = _UserName;
            typedViewModel.CommentType = _CommentType;
            typedViewModel.UserId = _UserId;
            typedViewModel.LoveNum = _LoveNum;
            typedViewModel.UserIcon = _UserIcon;
            typedViewModel.DateTime = _DateTime;
            typedViewModel.Content = _Content;
            typedViewModel.IsLove = _IsLove;
            typedViewModel.Time = _Time;
            typedViewModel.CommentId = _CommentId;
        }
        
        /// <summary>
        /// base.Bind runs before the six optional bindings; CommentType, UserId, DateTime and
        /// CommentId are seeded in InitializeViewModel but never bound here.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindIsLove)
            {
                // IsLove goes to a handler rather than to a UI element, so the default view shows
                // nothing for it until IsLoveChanged is overridden.
                this.BindProperty(PublicCommentItem.IsLoveProperty, IsLoveChanged,_IsLoveOnlyWhenChanged);
            }
            if (_BindTime)
            {
                this.BindTextToProperty(_TimeInput, PublicCommentItem.TimeProperty);
            }
            if (_BindUserName)
            {
                this.BindTextToProperty(_UserNameInput, PublicCommentItem.UserNameProperty);
            }
            if (_BindUserIcon)
            {
                this.BindProperty(PublicCommentItem.UserIconProperty, UserIconChanged,_UserIconOnlyWhenChanged);
            }
            if (_BindContent)
            {
                this.BindTextToProperty(_ContentInput, PublicCommentItem.ContentProperty);
            }
            if (_BindLoveNum)
            {
                this.BindTextToProperty(_LoveNumInput, PublicCommentItem.LoveNumProperty);
            }
        }
        
        /// <summary>
        /// Empty by default; subclasses override it to react to the IsLove values the binding in
        /// Bind delivers.
        /// </summary>
        public virtual void IsLoveChanged(bool arg1)
        {
        }
        
        /// <summary>
        /// Empty by default; it receives the UserIcon string from its binding, and turning that
        /// string into an image is left to an override.
        /// </summary>
        public virtual void UserIconChanged(string arg1)
        {
        }
    }
}
