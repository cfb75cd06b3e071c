/*
 * Reacts to a nonzero RouteId by pointing the like button at that route, updating the button, and
 * sending a Refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
using uFrame.IOC;
using UniRx;


namespace TaldeTec {
    public class ThemeView : ThemeViewBase {
        #region Binding functions
        public override void RouteIdChanged(int arg1) {
            if (arg1 == 0) return; // 値が変更後のものだった時のみロード

            // The route id is handed to the like button before SetLike is called.
            ThemeLikeBtn.SetRouteId(arg1);
            ThemeLikeBtn.SetLike();
            ExecuteRefresh();
        }
        public override void IsLikeChanged(bool arg1) {
        }
        #endregion
    }
}
