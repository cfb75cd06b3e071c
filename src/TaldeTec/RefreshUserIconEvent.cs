/*
 * Empty event type that inherits its JSON handling from RefreshUserIconEventBase.
 */
using uFrame.Json;

namespace TaldeTec
{
    public class RefreshUserIconEvent : RefreshUserIconEventBase
    {
    }
}
