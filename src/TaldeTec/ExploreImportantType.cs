using System.ComponentModel;

namespace TaldeTec
{
    /// <summary>
    /// SubType of an Important explore point: Culture opens the quiz, Person the AR role, Tape the tape.
    /// </summary>
    public enum ExploreImportantType
    {
        [Description("文化驿站")]
        Culture = 1,
        [Description("人物收集")]
        Figure = 2,
        [Description("人物踪迹")]
        Person = 3,
        [Description("录音带")]
        Tape = 4
    }
}
