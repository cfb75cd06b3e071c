/*
 * Empty event type that inherits its JSON handling from ChangeNameGradeEventBase.
 */
using uFrame.Json;

namespace TaldeTec
{
    public class ChangeNameGradeEvent : ChangeNameGradeEventBase
    {
    }
}
