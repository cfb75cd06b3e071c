/*
 * Displays one serve entry. SetViewModle copies the view model's name, intro, browse, love and
 * comment strings into their Text fields and replaces the background sprite with the serve
 * picture. A click listener is attached to the background when the view model is initialized.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;

namespace TaldeTec
{
    public class ServeItemView : ServeItemViewBase
    {
        #region Fields

        [SerializeField]
        private Text _name;
        [SerializeField]
        private Text _intro;
        [SerializeField]
        private Text _browse;
        [SerializeField]
        private Text _love;
        [SerializeField]
        private Text _comment;

        /// <summary>
        /// 背景图
        /// </summary>
        [SerializeField]
        private Image _bg;


        #endregion

        #region Methods
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);

            EventTriggerListener.Get(_bg.gameObject).OnClick += o => {
                return; };
        }

        public override void Bind()
        {
            base.Bind();
        }

        /// <summary>
        /// Values are copied once, at call time, so later changes to vm only show after this is
        /// called again.
        /// </summary>
        public void SetViewModle(ServeItemViewModel vm)
        {
            _name.text = vm.Name;
            _intro.text = vm.Intro;
            _browse.text = vm.Browse;
            _love.text = vm.Love;
            _comment.text = vm.Comment;
            UnityUtils.ChangeImageSprite(_bg, vm.ServePicture); 
        }


        #endregion
    }
}
