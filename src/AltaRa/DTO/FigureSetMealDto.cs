/*
 * Plain data holders with no behavior: a full set-meal record with per-figure states, two reduced
 * forms that carry counts instead of the state list, and a user comment on a route.
 */
using System;
using System.Collections.Generic;

namespace AltaRa.DTO
{
    public class FigureSetMealDto
    {
        public int SetMealId { get; set; }

        public string Name { get; set; }

        public FigureSetMealType Type { get; set; }

        public string Cover { get; set; }

        public string BackGround { get; set; }

        /// <summary>
        /// Each entry ties one figure to an explore and carries that figure's completion and check
        /// flags.
        /// </summary>
        public List<FigureStateDto> FigureStates { get; set; }
    }

    public class FigureStateDto
    {
        public int FigureId { get; set; }

        public int ExploreId { get; set; }

        public bool IsComplete { get; set; }

        public bool IsCheck { get; set; }
    }

    public class FigureSetMealConfigSimpleDto
    {
        public int SetMealId { get; set; }

        public string Name { get; set; }

        public FigureSetMealType Type { get; set; }

        public string Cover { get; set; }

        public string BackGround { get; set; }

        /// <summary>
        /// CompleteNum and FigureNum replace the FigureStates list of the full form, so progress
        /// can be shown without the individual states.
        /// </summary>
        public int CompleteNum { get; set; }

        public int FigureNum { get; set; }
    }

    public class FigureSetMealSimpleDto
    {
        public int SetMealId { get; set; }

        public int CompleteNum { get; set; }
    }

    public class RouteCommentDto
    {
        public int Id { get; set; }

        public long UserId { get; set; }
        public string UserName { get; set; }

        public int RouteId { get; set; }

        public DateTime DateTime { get; set; }

        public string Content { get; set; }

    }
}
