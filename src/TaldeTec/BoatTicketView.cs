/*
 * Fills two table views from the BoatTicket data: a list of tickets and a list of routes to choose
 * from. On the first refresh it gets both TableView components, gives each a row callback that
 * fills a row from the BoatTicket lists by index, and sizes each list. Later refreshes only reload
 * the views with the current counts. Picking a route stores and shows its name, then raises
 * QueryOnClick.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable CheckNamespace

namespace TaldeTec
{
    public class BoatTicketView : BoatTicketViewBase
    {
        [SerializeField] private GameObject _ticketsViewGo;

        private TableView _ticketsView;

        [SerializeField] private GameObject _queryViewGo;

        private TableView _queryView;
        
        [SerializeField]
        public Text _flightName;

        private const string ChooseStr = "请选择航线";
        private const string GetAllStr = "查看全部";

        public Action QueryOnClick;
        
        public override void RefreshChanged(bool arg1)
        {
            // A null _ticketsView marks the first call; both views are set up together here, so
            // the else branch relies on _queryView already being set.
            if (_ticketsView == null)
            {
                _ticketsView = _ticketsViewGo.GetComponent<TableView>();
                _ticketsView.SetItemCallBack = (o, i) =>
                {
                    var item = o.GetComponent<BoatTicketItemView>();

                    var ticket = BoatTicket.BoatTicketItems[i];

                    // Row numbers are one-based, so index 0 shows "1".
                    item.Number.text = (i + 1).ToString();
                    item.Start.text = ticket.Start;
                    item.Arrive.text = ticket.Arrive;
                    item.FlightNumber.text = ticket.FightNumber;
                    item.Time.text = ticket.Time;
                    item.Boarding.text = ticket.Boarding;
                    item.Price.text = ticket.Price;
                };
                _ticketsView.InitList(BoatTicket.BoatTicketItems.Count);

                _queryView = _queryViewGo.GetComponent<TableView>();
                _queryView.SetItemCallBack = (o, i) =>
                {
                    var item = o.GetComponent<BoatTicketQueryItemView>();

                    item.FlightNumber = BoatTicket.BoatTicketQueryKeys[i].FlightNumber;
                    item.Name.text = BoatTicket.BoatTicketQueryKeys[i].Name;
                    // The lambda captures i, so a click reads BoatTicketQueryKeys[i] when it
                    // happens, not when the row was filled.
                    item.OnClick = () =>
                    {
                        BoatTicket.Name = BoatTicket.BoatTicketQueryKeys[i].Name;
                        _flightName.text = BoatTicket.Name;
                        
                        QueryOnClick?.Invoke();
                    };
                };
                _queryView.InitList(BoatTicket.BoatTicketQueryKeys.Count);
            }
            else
            {
                _ticketsView.ReLoad(BoatTicket.BoatTicketItems.Count, true, true);
                _queryView.ReLoad(BoatTicket.BoatTicketQueryKeys.Count, true, true);
            }
        }

        public void ResetChooseText()
        {
            if (BoatTicket != null)
            {
                // The stored Name becomes GetAllStr while the label shows ChooseStr, so the two
                // can differ after a reset.
                BoatTicket.Name = GetAllStr;
            }
            _flightName.text = ChooseStr;
            BoatTicket?.ExecuteChooseFlightNumber();
        }
    }
}
