/*
 * Event carrying a PersonalInfoDto that the inherited Serialize never writes out.
 */
using uFrame.Json;

namespace TaldeTec
{
    public class SetPersonalInfoEvent : SetPersonalInfoEventBase
    {
        public PersonalInfoDto UserDto;
    }
}
