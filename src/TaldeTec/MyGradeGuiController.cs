/*
 * Drives the grade screen by showing the grade value and, on each refresh, loading either the
 * exchangeable award items or the grade records. Which of the two is loaded depends on the
 * selected tab held in _myGradeTop. The loaded list is published in a RefreshMyGradeContentEvent
 * for the view to render. Initialization selects the award tab, MyGradeStatusEvent switches tabs
 * and reloads, and OpenMyGradeEvent reloads the current tab. Login and logout only reset the
 * displayed grade. Before initialization the handlers show nothing, though ShowType still records
 * the chosen tab.
 */
namespace TaldeTec
{
    using Assets.Code.Mine.Dto;
    using Assets.Code.Mine.Services;
    using UnityEngine.EventSystems;
    using uFrame.Kernel;
    using TaldeTec;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using uFrame.MVVM;
    using System;

    public class MyGradeGuiController : MyGradeGuiControllerBase
    {
        [uFrame.IOC.Inject]
        public GradeExchangeItemService GradeExchangeItemService { set; get; }
        [uFrame.IOC.Inject]
        public ImageCacheService ImageCacheService;
        [uFrame.IOC.Inject]
        public GradeService GradeService { set; get; }

        private MyGradeGuiViewModel _myGradeGuiViewModel;
        /// <summary>
        /// Selects which list RefreshUI loads; set to Award on initialization and replaced by each
        /// MyGradeStatusEvent.
        /// </summary>
        private MyGradeTop _myGradeTop;
        private List<ExchangeItemDto> _awards;
        private List<GradeRecordDto> _gradeRecords;

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<LoginEvent>()
                .Subscribe(Login);
            this.OnEvent<LogoutEvent>()
                .Subscribe(Logout);
            this.OnEvent<MyGradeStatusEvent>()
                .Subscribe(ShowType);
            this.OnEvent<OpenMyGradeEvent>()
                .Subscribe(OpenUI);
        }

        public override void InitializeMyGradeGui(MyGradeGuiViewModel viewModel)
        {
            base.InitializeMyGradeGui(viewModel);
            _myGradeGuiViewModel = viewModel;
            _myGradeTop = MyGradeTop.Award;
            RefreshUI();
        }


        private void RefreshUI()
        {
            if (_myGradeGuiViewModel == null)
            {
                return;
            }

            // The grade text is reset first, then exactly one of the two lists is fetched,
            // according to the selected tab.
            RefeshGrade(_myGradeGuiViewModel);
            if (_myGradeTop == MyGradeTop.Award)
            {
                GetChangeItems(_myGradeGuiViewModel);
            }
            else
            {
                GetRecords(_myGradeGuiViewModel);
            }
        }

        public override async void GetChangeItems(MyGradeGuiViewModel viewModel)
        {
            base.GetChangeItems(viewModel);
            // Checks the stored view model rather than the parameter, so a call made before
            // initialization does nothing even when a view model is passed in.
            if (_myGradeGuiViewModel == null)
            {
                return;
            }

            RefreshMyGradeContentEvent refreshMyGradeContentEvent = new RefreshMyGradeContentEvent();

            // The event is published only after this await completes, so the view receives the
            // content some time after the call returns.
            _awards = (await GradeExchangeItemService.GetAllGradeItems()).ToList();
            refreshMyGradeContentEvent.Awards = _awards;
            refreshMyGradeContentEvent.MyGradeTop = MyGradeTop.Award;
            Publish(refreshMyGradeContentEvent);
        }

        public override async void GetRecords(MyGradeGuiViewModel viewModel)
        {
            base.GetRecords(viewModel);
            if (_myGradeGuiViewModel == null)
            {
                return;
            }

            RefreshMyGradeContentEvent refreshMyGradeContentEvent = new RefreshMyGradeContentEvent();

            // Same pattern as GetChangeItems, but the event carries grade records and marks the
            // Record tab, so the view can tell which payload to render.
            _gradeRecords = (await GradeService.GetGradeRecords()).ToList();
            refreshMyGradeContentEvent.GradeRecords = _gradeRecords;
            refreshMyGradeContentEvent.MyGradeTop = MyGradeTop.Record;
            Publish(refreshMyGradeContentEvent);
        }


        private void RefeshGrade(MyGradeGuiViewModel viewModel)
        {
            if (_myGradeGuiViewModel == null)
            {
                return;
            }

            // Writes the literal "0" as the grade text, whatever the login state; no service is
            // consulted here.
            viewModel.MyGrade = "0";
        }

        private void Login(LoginEvent evt)
        {
            RefeshGrade(_myGradeGuiViewModel);
        }

        private void Logout(LogoutEvent evt)
        {
            RefeshGrade(_myGradeGuiViewModel);
        }

        private void ShowType(MyGradeStatusEvent evt)
        {
            // The tab is stored before RefreshUI so the load that follows picks the matching list.
            _myGradeTop = evt.MyGradeTop;
            RefreshUI();
        }

        private void OpenUI(OpenMyGradeEvent evt)
        {
            RefreshUI();
        }
    }
}
