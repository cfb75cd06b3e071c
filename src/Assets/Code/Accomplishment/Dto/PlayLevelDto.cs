/*
 * Describes one play level: whether and when it was obtained, its name and two icons, its order,
 * its conditions, a gold value and an award id.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace Assets.Code.Accomplishment.Dto
{
    public class PlayLevelDto
    {
        public PlayLevelDto()
        {
            
        }
        public bool IsGet { get; set; }
        /// <summary>
        /// This is a plain string, unlike the nullable DateTime on AccomplishmentDto.
        /// </summary>
        public string GetTime { get; set; }
        public string LevelName { get; set; }
        public string LevelIcon { get; set; }
        public string MineLevelIcon { get; set; }
        public int Order { get; set; }
        public List<LevelConditionDto> LevelConditions { get; set; }
        public int GoldValue { get; set; }
        public int AwardId { get; set; }
    }
}
