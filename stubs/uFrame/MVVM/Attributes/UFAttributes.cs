// Stand-in for uFrame.MVVM.Attributes (uFrame MVVM): inspector grouping attributes on generated views; plain markers here.
using System;

namespace uFrame.MVVM.Attributes
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class UFGroupAttribute : Attribute
    {
        public UFGroupAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class UFToggleGroupAttribute : Attribute
    {
        public UFToggleGroupAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
