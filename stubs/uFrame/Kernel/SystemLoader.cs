// Stand-in for uFrame.Kernel.SystemLoader (uFrame MVVM): a component under the kernel whose Load registers services, view-model managers and controllers.
using uFrame.IOC;
using UnityEngine;

namespace uFrame.Kernel
{
    public class SystemLoader : MonoBehaviour
    {
        public virtual IUFrameContainer Container
        {
            get { return uFrameKernel.Container; }
        }

        public virtual IEventAggregator EventAggregator
        {
            get { return uFrameKernel.EventAggregator; }
        }

        public virtual void Load()
        {
        }
    }
}
