/*
 * Carries one accomplishment as the service returns it: name, badge picture reference, condition
 * text, order, grade, state, an optional earn time and two float values.
 */
using System;
using Newtonsoft.Json;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace Assets.Code.Accomplishment.Dto
{
    public class AccomplishmentDto
    {
        public AccomplishmentDto()
        {
            
        }
        public int Id { get; set; }
        public string Name { get; set; }
        public string BadgePicture { get; set; }
        public string Condition { get; set; }
        public int Order { get; set; }
        public int Grade { get; set; }
        public AccomplishmentState State { get; set; }
        /// <summary>
        /// When this has no value, the controllers show no date for the badge.
        /// </summary>
        public DateTime? GetTime { get; set; }
        public float ConditionValue { get; set; }
        public float FinishValue { get; set; }
    }
}
