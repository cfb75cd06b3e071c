// Stand-in for uFrame.IOC.UFrameContainer (uFrame MVVM): instances and type mappings by (type, name), [Inject] member injection and constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace uFrame.IOC
{
    public class UFrameContainer : IUFrameContainer
    {
        private struct Key : IEquatable<Key>
        {
            public readonly Type Type;
            public readonly string Name;

            public Key(Type type, string name)
            {
                Type = type;
                Name = string.IsNullOrEmpty(name) ? null : name;
            }

            public bool Equals(Key other)
            {
                return Type == other.Type && Name == other.Name;
            }

            public override bool Equals(object obj)
            {
                return obj is Key && Equals((Key)obj);
            }

            public override int GetHashCode()
            {
                return (Type.GetHashCode() * 397) ^ (Name == null ? 0 : Name.GetHashCode());
            }
        }

        private const BindingFlags MemberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Registration order is kept so that ResolveAll answers in the order things were registered.
        private readonly List<KeyValuePair<Key, object>> _instances = new List<KeyValuePair<Key, object>>();
        private readonly Dictionary<Key, Type> _mappings = new Dictionary<Key, Type>();

        public UFrameContainer()
        {
            RegisterInstance<IUFrameContainer>(this, null, false);
            RegisterInstance<UFrameContainer>(this, null, false);
        }

        public void RegisterInstance(Type baseType, object instance, string name = null, bool injectNow = true)
        {
            var key = new Key(baseType, name);
            _instances.RemoveAll(p => p.Key.Equals(key));
            _instances.Add(new KeyValuePair<Key, object>(key, instance));
            if (injectNow)
            {
                Inject(instance);
            }
        }

        public void RegisterInstance<TBase>(TBase instance, string name = null, bool injectNow = true) where TBase : class
        {
            RegisterInstance(typeof(TBase), instance, name, injectNow);
        }

        public void Register<TSource, TTarget>(string name = null)
        {
            Register(typeof(TSource), typeof(TTarget), name);
        }

        public void Register(Type source, Type target, string name = null)
        {
            _mappings[new Key(source, name)] = target;
        }

        public T Resolve<T>(string name = null, bool requireInstance = false, params object[] args) where T : class
        {
            return (T)Resolve(typeof(T), name, requireInstance, args);
        }

        public object Resolve(Type baseType, string name = null, bool requireInstance = false, params object[] constructorArgs)
        {
            var key = new Key(baseType, name);
            foreach (var pair in _instances)
            {
                if (pair.Key.Equals(key))
                {
                    return pair.Value;
                }
            }

            Type target;
            // In this stub, a type mapping is used even when requireInstance is true, so the
            // [Inject] members and constructor parameters that Inject and CreateInstance resolve
            // can receive new instances. uFrame's container returns null at that point instead,
            // and only consults mappings when requireInstance is false.
            if (_mappings.TryGetValue(key, out target))
            {
                return CreateInstance(target, constructorArgs);
            }

            if (requireInstance || key.Name != null)
            {
                return null;
            }

            // This stub builds any concrete, non-generic, non-Unity class that has no
            // registration, as long as no name was given. uFrame's container returns null for a
            // type that has neither an instance nor a mapping.
            if (baseType.IsClass && !baseType.IsAbstract && !baseType.ContainsGenericParameters
                && !typeof(UnityEngine.Object).IsAssignableFrom(baseType))
            {
                return CreateInstance(baseType, constructorArgs);
            }

            return null;
        }

        public IEnumerable<T> ResolveAll<T>()
        {
            return ResolveAll(typeof(T)).Cast<T>();
        }

        public IEnumerable<object> ResolveAll(Type type)
        {
            var result = new List<object>();
            foreach (var pair in _instances)
            {
                if (pair.Key.Type == type && pair.Value != null && !result.Contains(pair.Value))
                {
                    result.Add(pair.Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Fills every [Inject] field and property of obj (its own and its base classes') with what is
        /// registered for the member's type and the attribute's name. Members with nothing registered are left alone.
        /// </summary>
        public void Inject(object obj)
        {
            if (obj == null)
            {
                return;
            }

            for (var type = obj.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(MemberFlags))
                {
                    var attribute = field.GetCustomAttribute<InjectAttribute>(true);
                    if (attribute == null)
                    {
                        continue;
                    }

                    var value = Resolve(field.FieldType, attribute.Name, true);
                    if (value != null)
                    {
                        field.SetValue(obj, value);
                    }
                }

                foreach (var property in type.GetProperties(MemberFlags))
                {
                    if (!property.CanWrite || property.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }

                    var attribute = (InjectAttribute)Attribute.GetCustomAttribute(property, typeof(InjectAttribute), true);
                    if (attribute == null)
                    {
                        continue;
                    }

                    var value = Resolve(property.PropertyType, attribute.Name, true);
                    if (value != null)
                    {
                        property.SetValue(obj, value, null);
                    }
                }
            }
        }

        /// <summary>Registers the manager under IViewModelManager&lt;T&gt;, unnamed and named after the view model ("XViewModel" as "X").</summary>
        public void RegisterViewModelManager<TViewModel>(IViewModelManager manager) where TViewModel : ViewModel
        {
            var name = typeof(TViewModel).Name;
            RegisterInstance(typeof(IViewModelManager<TViewModel>), manager, null, false);
            RegisterInstance(typeof(IViewModelManager<TViewModel>), manager, MVVMKernelExtensions.ShortName(name), false);
            RegisterInstance<IViewModelManager>(manager, name, false);
        }

        /// <summary>Registers the controller under its type and as a service of the kernel (so it is injected, set up and loaded).</summary>
        public void RegisterController<TController>(TController controller) where TController : Controller
        {
            RegisterInstance<Controller>(controller, controller.GetType().Name, false);
            RegisterInstance(typeof(TController), controller, null, false);
            if (controller.GetType() != typeof(TController))
            {
                RegisterInstance(controller.GetType(), controller, null, false);
            }

            this.RegisterService(controller);
        }

        public T CreateInstance<T>(params object[] constructorArgs) where T : class
        {
            return (T)CreateInstance(typeof(T), constructorArgs);
        }

        /// <summary>
        /// Creates type through the constructor that takes the given arguments, or else the one with the most
        /// parameters the container can supply (e.g. IEventAggregator for view models), then injects it.
        /// </summary>
        public object CreateInstance(Type type, params object[] constructorArgs)
        {
            object instance = null;
            var constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public);
            if (constructorArgs != null && constructorArgs.Length > 0)
            {
                instance = Activator.CreateInstance(type, constructorArgs);
            }
            else
            {
                foreach (var constructor in constructors.OrderByDescending(c => c.GetParameters().Length))
                {
                    var parameters = constructor.GetParameters();
                    var values = new object[parameters.Length];
                    var ok = true;
                    for (var i = 0; i < parameters.Length; i++)
                    {
                        var attribute = parameters[i].GetCustomAttribute<InjectAttribute>();
                        values[i] = Resolve(parameters[i].ParameterType, attribute == null ? null : attribute.Name, true);
                        if (values[i] == null)
                        {
                            ok = false;
                            break;
                        }
                    }

                    if (ok)
                    {
                        instance = constructor.Invoke(values);
                        break;
                    }
                }

                if (instance == null)
                {
                    instance = Activator.CreateInstance(type, true);
                }
            }

            Inject(instance);
            return instance;
        }
    }
}
