/*
 * Unity view for a BoxItemObjViewModel describing one boxed item: name, picture, type, count, id,
 * introduction text and sum. InitializeViewModel first copies seven serialized inspector values
 * into the model. Bind then ties three string properties directly to UI Text components and routes
 * four others to change callbacks. Each binding is switched by its own _Bind toggle. The callbacks
 * are empty, so a subclass supplies the display logic, and BoxItemImage gives lazy access to a
 * companion component on the same GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using UnityEngine.Serialization;

namespace TaldeTec
{
    public class BoxItemViewBase : ViewBase
    {
        /// <summary>
        /// Each _Bind flag is read once in Bind; clearing one leaves that property's Text or
        /// callback unbound for that Bind call.
        /// </summary>
        [SerializeField]
        [HideInInspector()]
        [UFToggleGroup("BoxName")]
        public bool _BindBoxName = true;

        [SerializeField]
        [UFToggleGroup("BoxPicture")]
        [HideInInspector()]
        public bool _BindBoxPicture = true;

        [SerializeField]
        [UFToggleGroup("ItemType")]
        [HideInInspector()]
        public bool _BindItemType = true;

        [SerializeField]
        [HideInInspector()]
        [UFToggleGroup("BoxCount")]
        public bool _BindBoxCount = true;

        [SerializeField]
        [UFToggleGroup("BoxId")]
        [HideInInspector()]
        public bool _BindBoxId = true;

        [SerializeField]
        [UFToggleGroup("Introduce")]
        [HideInInspector()]
        public bool _BindIntroduce = true;

        [SerializeField]
        [UFToggleGroup("Sum")]
        [HideInInspector()]
        public bool _BindSum = true;

        /// <summary>
        /// Fields in the View Model Properties group are seed values copied into the model by
        /// InitializeViewModel; _Sum is a string, as the model's Sum is.
        /// </summary>
        [SerializeField]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _BoxName;

        /// <summary>
        /// Text component that BindTextToProperty ties to BoxNameProperty when _BindBoxName is set.
        /// </summary>
        [SerializeField]
        [UFGroup("BoxName")]
        [HideInInspector()]
        [FormerlySerializedAs("_BoxNameinput")]
        protected Text _BoxNameInput;

        [SerializeField]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _Sum;

        [SerializeField]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public UnityEngine.Texture2D _BoxPicture;

        [SerializeField]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _ItemType;

        [SerializeField]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _BoxCount;

        [SerializeField]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _Introduce;

        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _BoxId;

        /// <summary>
        /// Passed as BindProperty's only-when-changed argument for BoxPicture; the other
        /// OnlyWhenChanged fields do the same for their own properties.
        /// </summary>
        [SerializeField]
        [HideInInspector()]
        [UFGroup("BoxPicture")]
        [FormerlySerializedAs("_BoxPictureonlyWhenChanged")]
        protected bool _BoxPictureOnlyWhenChanged;

        [SerializeField]
        [HideInInspector()]
        [UFGroup("ItemType")]
        [FormerlySerializedAs("_ItemTypeonlyWhenChanged")]
        protected bool _ItemTypeOnlyWhenChanged;

        [SerializeField]
        [UFGroup("BoxCount")]
        [FormerlySerializedAs("_BoxCountonlyWhenChanged")]
        [HideInInspector()]
        protected bool _BoxCountOnlyWhenChanged;

        [SerializeField]
        [HideInInspector()]
        [UFGroup("BoxId")]
        [FormerlySerializedAs("_BoxIdonlyWhenChanged")]
        protected bool _BoxIdOnlyWhenChanged;

        [SerializeField]
        [UFGroup("Introduce")]
        [HideInInspector()]
        [FormerlySerializedAs("_Introduceinput")]
        protected Text _IntroduceInput;

        [SerializeField]
        [UFGroup("Sum")]
        [FormerlySerializedAs("_Suminput")]
        [HideInInspector()]
        protected Text _SumInput;
        
        [SerializeField]
        private BoxItemImage _BoxItemImage;
        
        public BoxItemViewBase()
        {
        }
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType
        {
            get
            {
                return typeof(BoxItemObjViewModel);
            }
        }
        
        public BoxItemObjViewModel BoxItemObj
        {
            get
            {
                return ((BoxItemObjViewModel)(ViewModelObject));
            }
        }
        
        public virtual BoxItemImage BoxItemImage
        {
            get
            {
                // First access finds or adds a BoxItemImage via EnsureComponent and caches it, so
                // later reads skip the lookup.
                return _BoxItemImage ?? (_BoxItemImage = this.gameObject.EnsureComponent<BoxItemImage>());
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // The cast throws unless the model is a BoxItemObjViewModel, the type ViewModelType
            // reports.
            var typedModel = ((BoxItemObjViewModel)(model));
            // All seven inspector seeds are copied, including _BoxPicture, which Bind routes only
            // to BoxPictureChanged and never to a Text.
            typedModel.BoxName = this._BoxName;
            typedModel.Sum = this._Sum;
            typedModel.BoxPicture = this._BoxPicture;
            typedModel.ItemType = this._ItemType;
            typedModel.BoxCount = this._BoxCount;
            typedModel.Introduce = this._Introduce;
            typedModel.BoxId = this._BoxId;
        }
        
        #region Binding
        public override void Bind()
        {
            base.Bind();
            if (_BindBoxName)
            {
                // Text bindings need no callback, so BoxName, Introduce and Sum have no Changed
                // hook below; their regions stay empty.
                this.BindTextToProperty(_BoxNameInput, this.BoxItemObj.BoxNameProperty);
            }

            if (_BindBoxPicture)
            {
                // BoxPicture is a Texture2D, which a Text cannot show, so it goes to
                // BoxPictureChanged for a subclass to display.
                this.BindProperty(this.BoxItemObj.BoxPictureProperty, BoxPictureChanged, _BoxPictureOnlyWhenChanged);
            }

            if (_BindItemType)
            {
                // ItemType, BoxCount and BoxId are ints, each routed to its own Changed callback
                // with its own only-when-changed flag.
                this.BindProperty(this.BoxItemObj.ItemTypeProperty, ItemTypeChanged, _ItemTypeOnlyWhenChanged);
            }

            if (_BindBoxCount)
            {
                this.BindProperty(this.BoxItemObj.BoxCountProperty, BoxCountChanged, _BoxCountOnlyWhenChanged);
            }

            if (_BindBoxId)
            {
                this.BindProperty(this.BoxItemObj.BoxIdProperty, BoxIdChanged, _BoxIdOnlyWhenChanged);
            }

            if (_BindIntroduce)
            {
                this.BindTextToProperty(_IntroduceInput, this.BoxItemObj.IntroduceProperty);
            }

            if (_BindSum)
            {
                this.BindTextToProperty(_SumInput, this.BoxItemObj.SumProperty);
            }
        }
        
        #region BoxName
        #endregion
        
        #region BoxPicture
        /// <summary>
        /// Empty hook; arg1 is null when _BoxPicture was left unassigned and nothing else set the
        /// model's picture.
        /// </summary>
        public virtual void BoxPictureChanged(UnityEngine.Texture2D arg1)
        {
        }
        #endregion
        
        #region ItemType
        /// <summary>
        /// Empty hook receiving the new ItemType value; override to react to it.
        /// </summary>
        public virtual void ItemTypeChanged(int arg1)
        {
        }
        #endregion
        
        #region BoxCount
        /// <summary>
        /// Empty hook receiving the new BoxCount value; override to show it.
        /// </summary>
        public virtual void BoxCountChanged(int arg1)
        {
        }
        #endregion
        
        #region BoxId
        /// <summary>
        /// Empty hook receiving the new BoxId value; override to react to it.
        /// </summary>
        public virtual void BoxIdChanged(int arg1)
        {
        }
        #endregion
        
        #region Introduce
        #endregion
        
        #region Sum
        #endregion
        #endregion
    }
}
