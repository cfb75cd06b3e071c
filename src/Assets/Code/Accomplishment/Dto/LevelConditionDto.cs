/*
 * Describes one level condition: its text, the value to reach and the current value.
 */
using Newtonsoft.Json;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace Assets.Code.Accomplishment.Dto
{
    public class LevelConditionDto
    {
        public LevelConditionDto()
        {
            
        }
        public string Content { get; set; }
        public int TargetValue { get; set; }
        public int CurrentValue { get; set; }
    }
}
