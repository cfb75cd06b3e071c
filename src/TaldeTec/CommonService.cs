/*
 * Calls the REST backend's net-check endpoint and reports only whether the request succeeded; the
 * bool carried in the response is not read.
 */
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class CommonService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        
        /// <summary>
        /// 检查网络是否通
        /// </summary>
        /// <returns></returns>
        public async Task<bool> CheckNet()
        {
            var netChecker = await RestService.Get<bool>("/NetChecker/Check");
            return netChecker.Success;
        }
    }
}
