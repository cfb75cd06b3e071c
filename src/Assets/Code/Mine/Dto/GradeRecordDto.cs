/*
 * Data holder pairing a name and suffix with an integer grade and a GetTime timestamp.
 */
using System;

namespace Assets.Code.Mine.Dto
{  
    public class GradeRecordDto
    {
        public string Name { get; set; }

        public string Suffix { get; set; }

        public int Grade { get; set; }

        public DateTime GetTime { get; set; }
    }
}
