// Stand-in for UFrame.CSharp.InspectorUtility (a debugging helper library the controllers call): Trace logs which method called it.
using System.Diagnostics;

namespace UFrame.CSharp
{
    public static class InspectorUtility
    {
        public static void Trace()
        {
            var caller = new StackFrame(1, false).GetMethod();
            UnityEngine.Debug.Log("Trace: " + (caller == null ? "?" : caller.DeclaringType?.FullName + "." + caller.Name));
        }
    }
}
