/*
 * Tracks one user's share total for a single figure and the last share time.
 */
namespace TaldeTec
{
    using System;

    public class FigureShareCompleteDto
    {
        public int Id { get; set;}
        public long UserId { get; set;}
        public long FigureId { get; set;}
        public int ShareTotalNums { get; set;}
        public DateTime LastTime{ get; set;}
    }
}
