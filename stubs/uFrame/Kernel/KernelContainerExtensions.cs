// Stand-in for uFrame's container extension RegisterService (uFrame MVVM): registers a service with the container and the kernel's service list.
using uFrame.IOC;

namespace uFrame.Kernel
{
    public static class KernelContainerExtensions
    {
        public static void RegisterService(this IUFrameContainer container, ISystemService service)
        {
            if (uFrameKernel.Instance != null && container == uFrameKernel.Container)
            {
                uFrameKernel.Instance.RegisterService(service);
                return;
            }

            container.RegisterInstance<ISystemService>(service, service.GetType().Name, false);
            container.RegisterInstance(service.GetType(), service, null, false);
        }
    }
}
