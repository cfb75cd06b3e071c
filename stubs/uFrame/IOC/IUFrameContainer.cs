// Stand-in for uFrame.IOC.IUFrameContainer (uFrame MVVM): the dependency-injection container the kernel, loaders and services share.
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace uFrame.IOC
{
    public interface IUFrameContainer
    {
        void RegisterInstance(Type baseType, object instance, string name = null, bool injectNow = true);
        void RegisterInstance<TBase>(TBase instance, string name = null, bool injectNow = true) where TBase : class;
        void Register<TSource, TTarget>(string name = null);
        void Register(Type source, Type target, string name = null);

        T Resolve<T>(string name = null, bool requireInstance = false, params object[] args) where T : class;
        object Resolve(Type baseType, string name = null, bool requireInstance = false, params object[] constructorArgs);
        IEnumerable<T> ResolveAll<T>();
        IEnumerable<object> ResolveAll(Type type);

        void Inject(object obj);
        object CreateInstance(Type type, params object[] constructorArgs);
        T CreateInstance<T>(params object[] constructorArgs) where T : class;

        void RegisterViewModelManager<TViewModel>(IViewModelManager manager) where TViewModel : ViewModel;
        void RegisterController<TController>(TController controller) where TController : Controller;
    }
}
