/*
 * Clickable query list item: Awake adds a click listener on its own GameObject that invokes
 * OnClick if it is set, and FlightNumber is stored for callers to read.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class BoatTicketQueryItemView : MonoBehaviour
    {
        public Action OnClick;
        public string FlightNumber { get; set; }
        public Text Name;

        private void Awake()
        {
            EventTriggerListener.Get(gameObject).OnClick += o =>
            {
                if (OnClick != null) OnClick();
            };
        }
    }
}
