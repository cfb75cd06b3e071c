/*
 * Controller for a single boat ticket row; initialization only defers to the base class, and
 * BoatTicketController fills the row's values when it creates it.
 */
using System;

namespace TaldeTec
{
    public class BoatTicketItemController : BoatTicketItemControllerBase
    {
        /// <summary>
        /// Deferred System.Action InitializeBoatTicketItem
        /// </summary>
        public override void InitializeBoatTicketItem(BoatTicketItemViewModel viewModel)
        {
            base.InitializeBoatTicketItem(viewModel);
        }
    }
}
