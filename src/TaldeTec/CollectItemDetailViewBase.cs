/*
 * Base view that ties a CollectItemDetailViewModel to the scene. Serialized values seed a new
 * model in InitializeViewModel. Bind then links the intro and name properties to Text components,
 * and the icon property to the overridable ItemIconChanged hook, each only if its _Bind toggle is
 * set. Both ExecuteRefreshItem overloads push a RefreshItemCommand into the model's RefreshItem
 * stream, with the model as sender.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
namespace TaldeTec
{
    public class CollectItemDetailViewBase : ViewBase
    {
        /// <summary>
        /// Starting values that InitializeViewModel copies into the model.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Int32 _ItemId;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.String _ItemIcon;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.String _ItemIntro;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.String _ItemName;
        /// <summary>
        /// Text that mirrors ItemIntro when _BindItemIntro is true; FormerlySerializedAs still
        /// loads values saved under the lower-case field name.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_ItemIntroinput")]
        [UFGroup("ItemIntro")]
        protected Text _ItemIntroInput;
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_ItemNameinput")]
        [UFGroup("ItemName")]
        protected Text _ItemNameInput;
        /// <summary>
        /// Passed to BindProperty as its third argument for the icon binding.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_ItemIcononlyWhenChanged")]
        [UFGroup("ItemIcon")]
        protected System.Boolean _ItemIconOnlyWhenChanged;
        /// <summary>
        /// Each toggle is true by default and decides in Bind whether its property is bound at all;
        /// when one is false, the matching Text or hook is left untouched.
        /// </summary>
        [UFToggleGroup("ItemIntro")]
        [HideInInspector]
        public bool _BindItemIntro = true;
        [UFToggleGroup("ItemName")]
        [HideInInspector]
        public bool _BindItemName = true;
        [UFToggleGroup("ItemIcon")]
        [HideInInspector]
        public bool _BindItemIcon = true;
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
                return typeof(CollectItemDetailViewModel);
            }
        }

        /// <summary>
        /// Typed access to the bound model; the cast throws if ViewModelObject holds a different
        /// model type.
        /// </summary>
        public CollectItemDetailViewModel CollectItemDetail
        {
            get
            {
                return (CollectItemDetailViewModel)ViewModelObject;
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var vModel = (CollectItemDetailViewModel)model;
            vModel.ItemId = _ItemId;
            vModel.ItemIcon = _ItemIcon;
            vModel.ItemIntro = _ItemIntro;
            vModel.ItemName = _ItemName;
        }

        public override void Bind()
        {
            base.Bind();
            if (_BindItemIntro)
            {
                this.BindTextToProperty(_ItemIntroInput, CollectItemDetail.ItemIntroProperty);
            }

            if (_BindItemName)
            {
                this.BindTextToProperty(_ItemNameInput, CollectItemDetail.ItemNameProperty);
            }

            if (_BindItemIcon)
            {
                this.BindProperty(CollectItemDetail.ItemIconProperty, ItemIconChanged, _ItemIconOnlyWhenChanged);
            }
        }

        public virtual void ItemIconChanged(string arg1)
        {
        }

        /// <summary>
        /// Sets the sender on the caller's own command before publishing it, so the object passed
        /// in is modified.
        /// </summary>
        public virtual void ExecuteRefreshItem(RefreshItemCommand command)
        {
            command.Sender = CollectItemDetail;
            CollectItemDetail.RefreshItem.OnNext(command);
        }

        /// <summary>
        /// Builds a new command from the integer argument instead.
        /// </summary>
        public virtual void ExecuteRefreshItem(int arg)
        {
            CollectItemDetail.RefreshItem.OnNext(new RefreshItemCommand()
            {
                Sender = CollectItemDetail,
                Argument = arg,
            });
        }
    }
}
