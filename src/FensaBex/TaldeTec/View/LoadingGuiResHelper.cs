/*
 * Shows or hides a failure panel, built from a prefab under this object, according to the next
 * RestService HttpGetConnect result. Each subscription is one-shot because SetActive unsubscribes
 * itself, so OnEnable and Refresh each subscribe again. Refresh is the panel's callback and
 * reopens the BaseGui on this object to retry.
 */
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// 当所请求的数据没有请求到，在相关的Gui上挂载该脚本会自动创建加载失败界面
    /// </summary>
    public class LoadingGuiResHelper : MonoBehaviour
    {
        /// <summary>
        /// 加载失败界面
        /// </summary>
        private LoadingResGui mLoadingResGui;
        [SerializeField] private GameObject mLoadingResGuiPrefab;
        /// <summary>
        /// 如何需要登录，值true
        /// </summary>
        [SerializeField] private bool mShouldLogin;
        
        private void Awake()
        {
            RestService = uFrameKernel.Container.Resolve<global::TaldeTec.RestService>();
            
            if (mLoadingResGuiPrefab != null)
            {
                mLoadingResGui = Instantiate(mLoadingResGuiPrefab).GetComponent<LoadingResGui>();
                mLoadingResGui.transform.SetParent(transform, false);
                mLoadingResGui.SetRefreshCallback(Refresh);
            }

            // This replaces any Inspector value: login is required only when the object also has a
            // NewsCenterGui.
            mShouldLogin = transform.GetComponent<NewsCenterGui>() != null;
        }

        private global::TaldeTec.RestService RestService { get; set; }

        private void OnEnable()
        {
            RestService.HttpGetConnect += SetActive;
            // Hides the panel when a login-only screen is shown without a logged-in user.
            if (mShouldLogin && !global::TaldeTec.UserService.Instance.IsLogin())
            {
                SetActive(false);
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        private void Refresh()
        {
            RestService.HttpGetConnect += SetActive;
            BaseGui baseGui = GetComponent<BaseGui>();
            if (baseGui != null)
            {
                baseGui.Open();
            }
        }

        /// <summary>
        /// 设置按键的显示与隐藏
        /// </summary>
        /// <param name="isActive"></param>
        private void SetActive(bool isActive)
        {
            // Unsubscribing here limits each subscription to one event, which is then passed
            // straight on as the panel's active state.
            RestService.HttpGetConnect -= SetActive;
            if (mLoadingResGui != null)
            {
                mLoadingResGui.gameObject.SetActive(isActive);
            }
        }
    }
}
