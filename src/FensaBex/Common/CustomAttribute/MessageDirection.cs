using System;

namespace FensaBex.Common.CustomAttribute
{
    /// <summary>
    /// Who a message goes to; combined with |, e.g. ViewModel | Subscribes.
    /// </summary>
    [Flags]
    public enum MessageDirection
    {
        ViewModel = 1,
        Subscribes = 2
    }
}
