/*
 * Controller for a single place item that adds no behavior of its own; initialization only
 * delegates to the generated base class.
 */
using AltaRa.DTO;

namespace TaldeTec
{
	public class ScenicSpotPlaceController : ScenicSpotPlaceControllerBase
    {
        #region 声明
        #endregion

        #region View事件挂接
        #endregion

        #region ViewModel事件挂接
        public override void InitializeScenicSpotPlace(ScenicSpotPlaceViewModel viewModel)
        {
            base.InitializeScenicSpotPlace(viewModel);
        }
        #endregion

        #region 用户操作方法
        #endregion
	}
}
