/*
 * Controller for single mail items; its initialization only calls the base, and EmailController
 * fills each item's fields when it creates them.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
namespace TaldeTec
{
    /// <summary>
    /// - 邮件项控制器 -
    /// </summary>
    public class EmailItemController : EmailItemControllerBase
    {
        public EmailItemController () 
        {
        }
                /// <summary>
        /// 当邮件项视图模型初始化时
        /// </summary>
        /// <param name="viewModel">邮件项视图模型对象</param>
        public override void InitializeEmailItem(EmailItemViewModel viewModel)
        {
            base.InitializeEmailItem(viewModel);
        }
    }
}
