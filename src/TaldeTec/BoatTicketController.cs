/*
 * Builds the boat ticket list and a set of query keys, then swaps the shown list when a key is
 * chosen. RefreshBoatTicketData adds a show-all key and fetches the tickets. It creates one item
 * view model per ticket, groups them by ticket Name in _boatTicketMap, and adds one key per
 * distinct name. ChooseFlightNumber then points BoatTicketItems at either the full collection
 * saved in _allticket or one group, skipping a repeat of the last choice.
 */
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    public class BoatTicketController : BoatTicketControllerBase
    {

        private const string GetAllStr = "查看全部";
        /// <summary>
        /// Name of the last applied key; while it is null, only a null Name counts as a repeat.
        /// </summary>
        private string _lastChooseName = null;
        /// <summary>
        /// Groups of tickets by name; each item view model sits both here and in the full list.
        /// </summary>
        private readonly Dictionary<string, ModelCollection<BoatTicketItemViewModel>> _boatTicketMap = new Dictionary<string, ModelCollection<BoatTicketItemViewModel>>();
        private ModelCollection<BoatTicketItemViewModel> _allticket = new ModelCollection<BoatTicketItemViewModel>();

        [Inject]
        public ScenicAreaService ScenicAreaService { get; set; }

        /// <summary>
        /// Deferred System.Action InitializeBoatTicket
        /// </summary>
        public override void InitializeBoatTicket(BoatTicketViewModel viewModel)
        {
            base.InitializeBoatTicket(viewModel);
            RefreshBoatTicketData(viewModel);
        }

        public async void RefreshBoatTicketData(BoatTicketViewModel viewModel)
        {
            var newKeyViewModel = this.CreateViewModel<BoatTicketQueryKeyViewModel>();
            newKeyViewModel.Name = GetAllStr;
            viewModel.BoatTicketQueryKeys.Add(newKeyViewModel);

			// The key and item lists are never cleared, so calling this again on the same view model
			// adds duplicate keys and tickets.
			List<BoatTicketDto> tickets =await  ScenicAreaService.GetBoatTickets(1);
			// The groups are rebuilt on every fetch.
			_boatTicketMap.Clear();
			if (tickets != null)
			{
				for (int i = 0; i < tickets.Count; i++)
				{
					var ticket = tickets[i];
					var newTicketViewModel = this.CreateViewModel<BoatTicketItemViewModel>();
					// Number counts from 1 across all tickets, not per group; e.g. the third
					// fetched ticket is 3 even if it is first in its group.
					newTicketViewModel.Number = i+1;
					newTicketViewModel.Start = ticket.Start;
					newTicketViewModel.Arrive = ticket.Arrive;
					newTicketViewModel.FightNumber = ticket.FightNumber;
					newTicketViewModel.Boarding = ticket.Boarding;
					newTicketViewModel.Time = ticket.Time;
					newTicketViewModel.Price = ticket.Price;

					// Only the first ticket of each name creates a key, so that ticket's
					// FightNumber is the one the key carries.
					if (!_boatTicketMap.ContainsKey(ticket.Name))
					{
						_boatTicketMap.Add(ticket.Name, new ModelCollection<BoatTicketItemViewModel>());
						
						var newKeyViewModelItem = this.CreateViewModel<BoatTicketQueryKeyViewModel>();
						newKeyViewModelItem.Name = ticket.Name;
						newKeyViewModelItem.FlightNumber = ticket.FightNumber;
						viewModel.BoatTicketQueryKeys.Add(newKeyViewModelItem);
					}

					viewModel.BoatTicketItems.Add(newTicketViewModel);
					_boatTicketMap[ticket.Name].Add(newTicketViewModel);

				}


			}
				
			// Keeps the full collection so the show-all key can restore it after BoatTicketItems
			// has been swapped for a group.
			_allticket= viewModel.BoatTicketItems;
            viewModel.Refresh = true;

        }

        public override void ChooseFlightNumber(BoatTicketViewModel viewModel) 
        {
            base.ChooseFlightNumber(viewModel);

            // String.Compare treats two nulls as equal, so a null name before any choice returns
            // here.
            if (String.Compare(viewModel.Name, _lastChooseName) == 0)
                return;

            if (String.Compare(viewModel.Name, GetAllStr) == 0)
                viewModel.BoatTicketItems = _allticket;
            else
            {
                // An unknown name leaves the list as it is, but it still becomes the last choice
                // and triggers a refresh.
                if(_boatTicketMap.ContainsKey(viewModel.Name))
                    viewModel.BoatTicketItems = _boatTicketMap[viewModel.Name];
            }

            _lastChooseName = viewModel.Name;
            viewModel.Refresh = true;
        }





    }
}
