// Stand-in for uFrame.MVVM.ViewModels.ViewModelPropertyInfo and ViewModelCommandInfo (uFrame MVVM): what a view model lists in FillProperties/FillCommands.
using System;

namespace uFrame.MVVM.ViewModels
{
    public class ViewModelPropertyInfo
    {
        public ViewModelPropertyInfo(IObservableProperty property, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed)
        {
            Property = property;
            IsElementProperty = isElementProperty;
            IsCollectionProperty = isCollectionProperty;
            IsEnum = isEnum;
            IsComputed = isComputed;
        }

        public IObservableProperty Property { get; set; }
        public bool IsElementProperty { get; set; }
        public bool IsCollectionProperty { get; set; }
        public bool IsEnum { get; set; }
        public bool IsComputed { get; set; }
    }

    public class ViewModelCommandInfo
    {
        public ViewModelCommandInfo(string name, ISignal signal)
        {
            Name = name;
            Signal = signal;
        }

        public string Name { get; set; }
        public ISignal Signal { get; set; }
        public Type ParameterType { get; set; }
    }
}
