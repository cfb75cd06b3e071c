/*
 * Data holder for one grade task: id, name, icon, grade value, type, target and current values,
 * accomplished and award flags, and a sort order.
 */
using UnityEngine;
using TaldeTec;

namespace TaldeTec
{
    public class GradeTaskDto
    {

        public int GradeTaskId { get; set; }

        public string Name { get; set; } 

        public int GradeValue { get; set; } 

        public string Icon { get; set; } 

        public bool IsAccomplish { get; set; } 
        
        public GradeTaskType GradeTaskType { get; set; } 

        public int TargetValue { get; set; } 
        
        public int CurrentValue { get; set; } 

        public bool IsGetAward { get; set; } 

        public int Order { get; set; }

    }

}
