namespace TaldeTec
{
    /// <summary>
    /// Fixed numbers of the game rules.
    /// </summary>
    public static class GameConsts
    {
        /// <summary>
        /// Whole days after which an item in the award knapsack counts as expired. No source
        /// names the number; a week is assumed.
        /// </summary>
        public const int OverTimeDay = 7;
    }
}
