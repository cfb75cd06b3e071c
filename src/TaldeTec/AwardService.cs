/*
 * Wraps the award-related REST endpoints and wires the award screens into the uFrame MVVM
 * framework. AwardService subscribes to two open events in Setup and turns them into GUI actions.
 * Its async methods post to or read from the server and map failures to fallback values. Calls
 * that change server state publish refresh events only when the server reports success, so
 * listening views reload. AwardLoaderBase builds six controllers and registers each next to a view
 * model manager. The three view components push commands into their view model's command streams.
 */
using FensaBex.Common;
using Newtonsoft.Json.Linq;
using TaldeTec;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.Networking;
using UniRx;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// System service for items and treasure boxes; RestService and RouteService are injected and
    /// are used only by the async data methods.
    /// </summary>
    public class AwardService : SystemService
    {
        [uFrame.IOC.Inject]
        public RestService RestService { get; set; }

        [uFrame.IOC.Inject]
        public RouteService RouteService { get; set; }

        /// <summary>
        /// Assigned in Setup, so it stays null until the service has been set up. A later Setup
        /// call replaces it with that instance.
        /// </summary>
        public static AwardService Instance { get; private set; }


        public override void Setup()
        {
            base.Setup();
            Instance = this;
            // Each published OpenShowAwardEvent opens the award GUI. The subscription lives as
            // long as the event stream this service listens to.
            this.OnEvent<OpenShowAwardEvent>().Subscribe(ShowAward);

            this.OnEvent<OpenAwardKnapsackEvent>().Subscribe(OpenAwardKnapsack);
        }


        /// <summary>
        /// Declared async void, so the publisher cannot await it or observe its exceptions. The
        /// item id and package flag are applied only after the GUI has finished opening.
        /// </summary>
        private async void ShowAward(OpenShowAwardEvent evt)
        {

            var gui = await GuiManager.Instance.OpenAsync<ShowAwardGui>();
            gui.SetItemId(evt.ItemId,evt.IsPackag);



        }


        private void OpenAwardKnapsack(OpenAwardKnapsackEvent evt)
        {
            // The knapsack request is not shown in a GUI of its own; it is rerouted to the main
            // plane with the Award tab selected.
            Publish(new OpenMainPlaneEvent() { PlaneType = PlaneType.Award });
        }




        /// <summary>
        /// 根据id兑换物品
        /// </summary>
        public async Task<ExchangeItemDto> GetItemById(int id)
        {
            // On failure this returns null, so callers must check for null before reading the DTO.
            var json = await RestService.GetById<ExchangeItemDto>("/services/app/UserExchangeItem/GetExchangeItemById", id);
            if (!json.Success)
            {
                return null;
            }
            return json.Result;
        }


        /// <summary>
        /// 获取全部物品（跟包裹的一样）
        /// </summary>
        public async Task<IEnumerable<ExchangeItemDto>> GetAllAwards()
        {
            // On failure this returns an empty list, so callers can enumerate the result without a
            // null check.
            var json = await RestService.Get<List<ExchangeItemDto>>("/services/app/UserExchangeItem/GetAllUserExchangeItems", null);
            if (!json.Success)
            {
                return new List<ExchangeItemDto>();
            }
            return json.Result;
        }

        /// <summary>
        /// 获取所有的宝箱
        /// </summary>
        public async Task<IEnumerable<UserTreasureBoxDto>> GetUserBoxs()
        {
            // Unlike GetAllAwards, a failed call returns null here, not an empty list.
            var json = await RestService.Get<List<UserTreasureBoxDto>>("/services/app/UserExchangeItem/GetAllUserTreasureBoxs", null);
            if (!json.Success)
            {
                return null;
            }
            return json.Result;
        }

        /// <summary>
        /// 使用宝箱
        /// </summary>
        public async Task<int> UseTreasureBox(int id)
        {
            // The box id is appended to the query string of a POST. A failed call returns 0.
            // RefreshAwardsEvent is published only after the server reports success.
            var json = await RestService.Post<int>("/services/app/UserExchangeItem/UseUserTreasureBox?treasureBoxId=" + id);
            if (!json.Success)
            {
                return 0;
            }
            this.Publish(new RefreshAwardsEvent());
            return json.Result;
        }

        /// <summary>
        /// 宝箱领取
        /// </summary>
        public async Task<UserTreasureBoxDto> AddExploreTreasureBox(int exploreId)
        {
            // A failed claim returns a new, default-valued DTO, not null. The route and map are
            // left untouched in that case.
            var json = await RestService.Post<UserTreasureBoxDto>("/services/app/UserExchangeItem/AddExploreTreasureBox?exploreId=" + exploreId);
            if (!json.Success)
            {
                return new UserTreasureBoxDto();
            }

            // On success the exploration is marked complete first. RreshMapPointInfoEvent_Receive
            // is published only after that await finishes.
            await RouteService.SetRouteExploreComplete(exploreId);



            this.Publish(new RreshMapPointInfoEvent_Receive());

            return json.Result;
        }

        /// <summary>
        /// 物品领取
        /// </summary>
        public async Task<bool> UseItem(int exchangeItemId)
        {
            // The result is returned whether or not the call succeeded. The two refresh events are
            // published only when Success is true, so listeners reload both the award list and the
            // user's own awards.
            var json = await RestService.Post<bool>("/services/app/UserExchangeItem/UseUserExchangeItem?exchangeItemId=" + exchangeItemId);


            if (json.Success)
            {
                this.Publish(new RefreshAwardsEvent());
                this.Publish(new RefreshMineAwardEvent());
            }

            return json.Result;
        }
    }


    /// <summary>
    /// Loader for the award feature. Each controller property creates its controller from the
    /// container the first time it is read, unless injection has already set one.
    /// </summary>
    public class AwardLoaderBase : SystemLoader
    {
        private MineAwardController _MineAwardController;
        private BoxItemObjController _BoxItemObjController;
        private AllAwardGuiController _AllAwardGuiController;
        private OneAwardController _OneAwardController;
        private ShowAwardGuiController _ShowAwardGuiController;
        private AwardKnapsackGuiController _AwardKnapsackGuiController;

        [uFrame.IOC.Inject]
        public virtual MineAwardController MineAwardController
        {
            get
            {
                // Lazy fallback: if injection left the field null, the getter builds the
                // controller through the container and caches it.
                if (_MineAwardController == null)
                {
                    _MineAwardController = Container.CreateInstance(typeof(MineAwardController), null) as MineAwardController;
                }
                return _MineAwardController;
            }
            // The setter is where injection stores a controller, and a value set here is what the
            // getter then returns.
            set { _MineAwardController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual BoxItemObjController BoxItemObjController
        {
            get
            {
                if (_BoxItemObjController == null)
                {
                    _BoxItemObjController = Container.CreateInstance(typeof(BoxItemObjController), null) as BoxItemObjController;
                }
                return _BoxItemObjController;
            }
            set { _BoxItemObjController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual AllAwardGuiController AllAwardGuiController
        {
            get
            {
                if (_AllAwardGuiController == null)
                {
                    _AllAwardGuiController = Container.CreateInstance(typeof(AllAwardGuiController), null) as AllAwardGuiController;
                }
                return _AllAwardGuiController;
            }
            set { _AllAwardGuiController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual OneAwardController OneAwardController
        {
            get
            {
                if (_OneAwardController == null)
                {
                    _OneAwardController = Container.CreateInstance(typeof(OneAwardController), null) as OneAwardController;
                }
                return _OneAwardController;
            }
            set { _OneAwardController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual ShowAwardGuiController ShowAwardGuiController
        {
            get
            {
                if (_ShowAwardGuiController == null)
                {
                    _ShowAwardGuiController = Container.CreateInstance(typeof(ShowAwardGuiController), null) as ShowAwardGuiController;
                }
                return _ShowAwardGuiController;
            }
            set { _ShowAwardGuiController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual AwardKnapsackGuiController AwardKnapsackGuiController
        {
            get
            {
                if (_AwardKnapsackGuiController == null)
                {
                    _AwardKnapsackGuiController = Container.CreateInstance(typeof(AwardKnapsackGuiController), null) as AwardKnapsackGuiController;
                }
                return _AwardKnapsackGuiController;
            }
            set { _AwardKnapsackGuiController = value; }
        }
        /// <summary>
        /// Registers each view model type with a fresh ViewModelManager, then registers its
        /// controller. Reading each property here triggers the lazy creation above.
        /// </summary>
        public override void Load()
        {
            // Register ViewModels
            Container.RegisterViewModelManager<MineAwardViewModel>(new ViewModelManager<MineAwardViewModel>());
            Container.RegisterController<MineAwardController>(this.MineAwardController);
            Container.RegisterViewModelManager<BoxItemObjViewModel>(new ViewModelManager<BoxItemObjViewModel>());
            Container.RegisterController<BoxItemObjController>(this.BoxItemObjController);
            Container.RegisterViewModelManager<AllAwardGuiViewModel>(new ViewModelManager<AllAwardGuiViewModel>());
            Container.RegisterController<AllAwardGuiController>(this.AllAwardGuiController);
            Container.RegisterViewModelManager<OneAwardViewModel>(new ViewModelManager<OneAwardViewModel>());
            Container.RegisterController<OneAwardController>(this.OneAwardController);
            Container.RegisterViewModelManager<ShowAwardGuiViewModel>(new ViewModelManager<ShowAwardGuiViewModel>());
            Container.RegisterController<ShowAwardGuiController>(this.ShowAwardGuiController);
            Container.RegisterViewModelManager<AwardKnapsackGuiViewModel>(new ViewModelManager<AwardKnapsackGuiViewModel>());
            Container.RegisterController<AwardKnapsackGuiController>(this.AwardKnapsackGuiController);
        }
    }

    /// <summary>
    /// View component whose MineAward property casts the view's ViewModelObject. The cast throws if
    /// the view is bound to a different view model type.
    /// </summary>
    public class MineAwardNullObjBase : uFrame.MVVM.Views.ViewComponent
    {
        public virtual MineAwardViewModel MineAward
        {
            get
            {
                return ((MineAwardViewModel)(this.View.ViewModelObject));
            }
        }
        public virtual void ExecuteGetAwards()
        {
            // Builds a new GetAwardsCommand with Sender set to the bound view model and pushes it
            // into the GetAwards stream.
            this.MineAward.GetAwards.OnNext(new GetAwardsCommand() { Sender = this.MineAward });
        }
        public virtual void ExecuteGetAwards(GetAwardsCommand command)
        {
            // Any Sender already set on the supplied command is overwritten before the command is
            // emitted.
            command.Sender = this.MineAward;
            this.MineAward.GetAwards.OnNext(command);
        }
    }

    /// <summary>
    /// Same command forwarding as MineAwardNullObjBase, against the same MineAwardViewModel.
    /// </summary>
    public class MineAwardObjBase : uFrame.MVVM.Views.ViewComponent
    {
        public virtual MineAwardViewModel MineAward
        {
            get
            {
                return ((MineAwardViewModel)(this.View.ViewModelObject));
            }
        }
        public virtual void ExecuteGetAwards()
        {
            this.MineAward.GetAwards.OnNext(new GetAwardsCommand() { Sender = this.MineAward });
        }
        public virtual void ExecuteGetAwards(GetAwardsCommand command)
        {
            command.Sender = this.MineAward;
            this.MineAward.GetAwards.OnNext(command);
        }
    }

    /// <summary>
    /// Forwards GetAllAwards commands for a view bound to AllAwardGuiViewModel. The cast throws if
    /// the view is bound to another type.
    /// </summary>
    public class AwardObjBase : uFrame.MVVM.Views.ViewComponent
    {
        public virtual AllAwardGuiViewModel AllAwardGui
        {
            get
            {
                return ((AllAwardGuiViewModel)(this.View.ViewModelObject));
            }
        }
        public virtual void ExecuteGetAllAwards()
        {
            this.AllAwardGui.GetAllAwards.OnNext(new GetAllAwardsCommand() { Sender = this.AllAwardGui });
        }
        public virtual void ExecuteGetAllAwards(GetAllAwardsCommand command)
        {
            // The supplied command's Sender is replaced with the bound view model before it is
            // pushed into the stream.
            command.Sender = this.AllAwardGui;
            this.AllAwardGui.GetAllAwards.OnNext(command);
        }
    }
}
