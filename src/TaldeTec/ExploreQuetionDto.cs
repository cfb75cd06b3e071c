/*
 * Plain data holder for one question with an Id, four option strings from OptionA to OptionD and
 * an Explain text.
 */
using UnityEngine;

namespace TaldeTec
{
    public class ExploreQuetionDto 
    {
        public int Id { get; set; }

        public string Question { get; set; }

        public string OptionA { get; set; }

        public string OptionB { get; set; }

        public string OptionC { get; set; }

        public string OptionD { get; set; }

        public string Explain { get; set; }
    }
}
