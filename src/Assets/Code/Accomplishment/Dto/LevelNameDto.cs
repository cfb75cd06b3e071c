/*
 * Holds a level's display name and two icon references, Icon and MineIcon.
 */
using Newtonsoft.Json;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace Assets.Code.Accomplishment.Dto
{
    public class LevelNameDto
    {
        public LevelNameDto()
        {
            
        }
        public string Name { get; set; }
        public string Icon { get; set; }
        public string MineIcon { get; set; }
    }
}
