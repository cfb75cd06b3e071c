/*
 * Keeps GetCodeButton's validation, network check and cooldown, and puts one awaited UserService
 * lookup before the base click action.
 */
using FensaBex.Common;

namespace TaldeTec
{
    /// <summary>
    /// 先检测手机号是否注册, 成功后再发送
    /// </summary>
    public class VerifyNumAndGetCodeButton : GetCodeButton
    {
        // 点击获取验证码(网络访问)
        protected async override void ClickAction()
        {
            // The cooldown starts only inside the base action, so a number reported as
            // unregistered shows a toast without blocking retries.
            bool isRegister = await UserService.Instance.GetIsCellPhoneNumberExist(this.LoginByCode.Username);
            if (isRegister)
            {
                base.ClickAction();
            }
            else
            {
                Toast.Instance.ShowMessage("该手机号未注册!");
            }
        }
    }
}
