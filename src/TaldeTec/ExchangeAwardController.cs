/*
 * Handles the add-user-award command by sending the view model's AwardId to UserAwardServices and
 * publishing the outcome as events.
 */
using Assets.Code.Grade.Services;
using System;
using UnityEngine;

namespace TaldeTec
{
    using uFrame.IOC;
    public class ExchangeAwardController : ExchangeAwardControllerBase
    {
        [Inject]
        public UserAwardServices UserAwardServices;
        public ExchangeAwardController()
        {
        }

        public override void InitializeExchangeAward(ExchangeAwardViewModel viewModel)
        {
            base.InitializeExchangeAward(viewModel);
        }

        public override async void AddUserAward(ExchangeAwardViewModel viewModel)
        {
            base.AddUserAward(viewModel);
            var addUserAwardEvent = new AddUserAwardEvent();
            Debug.Log(viewModel.AwardId);
            // The command returns at this await. AddUserAwardEvent carries the service's result,
            // and ExchangeAwardEvent is published after it whatever that result is.
            addUserAwardEvent.isSucceed = await UserAwardServices.AddUserAward(viewModel.AwardId);
            Publish(addUserAwardEvent);
            Publish(new ExchangeAwardEvent());
        }
    }
}
