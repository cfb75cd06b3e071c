/*
 * Empty SystemService with no behaviour of its own, registered by UserCenterLoader.
 */
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using Newtonsoft.Json;

namespace Assets.Code.UserCenter.Services
{
    public class VersionService : SystemService
    {
    }
}
