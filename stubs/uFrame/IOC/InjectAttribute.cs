// Stand-in for uFrame.IOC.InjectAttribute (uFrame MVVM): marks a field or property the container fills in, optionally by name.
using System;

namespace uFrame.IOC
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public class InjectAttribute : Attribute
    {
        public InjectAttribute()
        {
        }

        public InjectAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }
}
