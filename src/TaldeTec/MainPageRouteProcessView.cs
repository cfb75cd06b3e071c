/*
 * Moves a marker RectTransform horizontally between two anchor rectangles as the bound progress
 * value changes, while the other overrides only forward to the base view.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class MainPageRouteProcessView : MainPageRouteProcessViewBase
    {
        [SerializeField]
        private RectTransform _processGoRect;
        [SerializeField]
        private RectTransform[] _leftRight;

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);

        }

        public override void Bind()
        {
            base.Bind();

        }


        public override void ProcessValueChanged(float arg1)
        {
            // 旅程的更新 
            base.ProcessValueChanged(arg1);
            Vector2 _rt = _processGoRect.anchoredPosition;
            float operation = (_leftRight[1].anchoredPosition.x - _leftRight[0].anchoredPosition.x);
            // Linear interpolation from the first anchor's x to the second's: with left at -100,
            // right at 300 and arg1 0.25, x = -100 + 400 * 0.25 = 0. Values outside 0 to 1 are not
            // clamped, and y is kept.
            _rt.x = _leftRight[0].anchoredPosition.x + operation * arg1;
            _processGoRect.anchoredPosition = _rt;
           
        }

       
    }
}
