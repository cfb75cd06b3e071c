// Stand-in for uFrame.Kernel.ISystemService (uFrame MVVM): what the kernel calls on every registered service.
namespace uFrame.Kernel
{
    public interface ISystemService
    {
        void Setup();
        void Loaded();
    }
}
