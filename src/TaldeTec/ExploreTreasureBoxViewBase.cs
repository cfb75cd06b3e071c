using System;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Attributes;

namespace TaldeTec
{
    /// <summary> 
    /// Derive from this class and name it ExploreTreasureBoxView 
    /// </summary>
    public class ExploreTreasureBoxViewBase : ViewBase
    {
        #region Fields
        /// <summary>
        /// Unity serializes this value while it stays hidden in the inspector. InitializeViewModel
        /// copies it into the view model.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _BoxId;
        #endregion

        #region Properties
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
                return typeof(ExploreTreasureBoxViewModel);
            }
        }
        public ExploreTreasureBoxViewModel ExploreTreasureBox
        {
            get
            {
                // The cast throws if ViewModelObject holds another view model type, and it returns
                // null when none is set.
                return (ExploreTreasureBoxViewModel)ViewModelObject;
            }
        }

        #endregion
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var casted = (ExploreTreasureBoxViewModel)model;
            // This assignment runs after the base initialization, so the serialized value replaces
            // any BoxId set there.
            casted.BoxId = this._BoxId;
        }


        /// <summary>
        /// This method fills in your bindings to updated properties on your ViewModel. 
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            
        }

        /// <summary>
        /// Call this method to execute the OpenBox signal on the view model
        /// </summary>
        public virtual void ExecuteOpenBox()
        {
            this.ExploreTreasureBox.OpenBox.OnNext(new OpenBoxCommand() 
            { 
                Sender = ExploreTreasureBox
            });
        }

        /// <summary>
        /// Call this method to execute the OpenBox signal on the view model
        /// </summary>
        public virtual void ExecuteOpenBox(OpenBoxCommand command)
        {
            // Any Sender already on the command is overwritten, so the command always reports this
            // view's view model.
            command.Sender = ExploreTreasureBox;
            this.ExploreTreasureBox.OpenBox.OnNext(command);
        }
    }

}
