namespace TaldeTec
{
    /// <summary>
    /// Constants of the explore quiz.
    /// </summary>
    public static class NoteExploreMenber
    {
        /// <summary>
        /// Layouts of a quiz question (PlaceQuestionViewModel.AnswserType): 0 shows the two-option
        /// layout A/B, 1 the four-option layout A-D.
        /// </summary>
        public static class OptionStyle
        {
            public const int ABOption = 0;
            public const int ABCDOption = 1;
        }
    }
}
