/*
 * Shows the player's Miracle currency total as a grade string. Setup subscribes to login, logout
 * and refresh-grade events; InitializeUserGradeGui stores the view model and loads the value, and
 * every event handler reloads through that stored view model. GetUserGrade asks GradeService for a
 * collection of currency entries and writes the matching total, or "0", into the view model's
 * Grade.
 */
using System;
using System.Linq;
using UnityEngine;
using uFrame.MVVM.Services;
using UniRx;
using uFrame.IOC;
using UFrame.CSharp;
using Assets.Code.Mine.Dto;
using TaldeTec;

namespace TaldeTec
{
    public class UserGradeGuiController : UserGradeGuiControllerBase
    {
        [Inject]
        public GradeService GradeService;

	    private UserGradeGuiViewModel _userGradeGuiViewModel;

	    public UserGradeGuiController()
	    {
	    }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<LoginEvent>().Subscribe(Login);
            this.OnEvent<LogoutEvent>().Subscribe(Logout);
            this.OnEvent<RefreshUserGradeEvent>().Subscribe(RefreshGrade);
        }

        public override void InitializeUserGradeGui(UserGradeGuiViewModel viewModel)
        {
            base.InitializeUserGradeGui(viewModel);
             _userGradeGuiViewModel = viewModel;
            GetUserGrade(viewModel);
        }

        public override async void GetUserGrade(UserGradeGuiViewModel viewModel)
        {
            InspectorUtility.Trace();
            base.GetUserGrade(viewModel);
            // Returns early until InitializeUserGradeGui has stored a view model, so events
            // arriving before then change nothing.
            if (_userGradeGuiViewModel == null)
            {
                return;
            }
            var golds = await GradeService.GetUserGrade();
            if (golds == null)
            {
                viewModel.Grade = "0";
            }
            else
            {
                UnityEngine.Debug.Log("Grade golds="+ golds.Count());
                // Only the first entry whose Type is Miracle counts; a missing entry or a null
                // collection both give "0", and a Sum of 150 becomes "150".
                var gold = golds.FirstOrDefault(p => p.Type == GoldType.Miracle);
                if (gold == null)
                {
                    viewModel.Grade = "0";
                }
                else
                {
                    viewModel.Grade = gold.Sum + string.Empty;
                }
                
            }
        }

        private void Refresh()
        {
            GetUserGrade(_userGradeGuiViewModel);
        }


        private void Login(LoginEvent evt)
        {
            Refresh();
        }


        private void Logout(LogoutEvent evt)
        {
            Refresh();
        }

        private void RefreshGrade(RefreshUserGradeEvent evt)
        {
            if (_userGradeGuiViewModel == null)
            {
                return;
            }

            GetUserGrade(_userGradeGuiViewModel);
        }
    }
}
