// Stand-in for uFrame.MVVM.ViewModels.ModelCollection<T> (uFrame MVVM): an observable collection property of a view model.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace uFrame.MVVM.ViewModels
{
    public class ModelCollection<T> : ObservableCollection<T>, IObservableProperty
    {
        public ModelCollection()
        {
        }

        public ModelCollection(ViewModel owner, string propertyName)
        {
            Owner = owner;
            PropertyName = propertyName;
        }

        public string PropertyName { get; set; }

        public ViewModel Owner { get; set; }

        public object ObjectValue
        {
            get { return this; }
        }

        public Type ValueType
        {
            get { return typeof(T); }
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }
    }
}
