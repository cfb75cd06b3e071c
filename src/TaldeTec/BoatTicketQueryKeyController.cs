/*
 * Controller for a boat ticket query key whose initialization only defers to the base class;
 * BoatTicketController creates and names the keys.
 */
namespace TaldeTec
{
    public class BoatTicketQueryKeyController : BoatTicketQueryKeyControllerBase
    {
        /// <summary>
        /// Deferred System.Action InitializeBoatTicketQueryKey
        /// </summary>
        public override void InitializeBoatTicketQueryKey(BoatTicketQueryKeyViewModel viewModel)
        {
            base.InitializeBoatTicketQueryKey(viewModel);
        }
    }
}
