/*
 * Declares the grade and award feature: JSON event payloads, command types, view components bound
 * to view models, and a service that calls REST endpoints. Each view component casts its view's
 * ViewModelObject to one view model type and publishes command objects into that view model's
 * command streams with OnNext, always setting Sender to that view model first. GradeLoader runs
 * the base load and then registers three services in the container. UserAwardServices sends an
 * award id as a string body with Put, or fetches the user's awards with Get, and returns the
 * Result of the response. The concrete views add Unity UI setters for an icon, a grade colour and
 * visibility.
 */
using Assets.Code.Grade.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.Json;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using FensaBex.Common;
using TaldeTec;

namespace TaldeTec
{
    /// <summary>
    /// Serializable base for the add-award event; Serialize adds no keys to its JSONClass, and
    /// Deserialize leaves the instance unchanged.
    /// </summary>
    public  class AddUserAwardEventBase : IJSonSerializable
    {
    
        public AddUserAwardEventBase()
        {
        }
    
        public virtual string Serialize()
        {
            // The JSONClass gets no entries, so the returned text is always an object with no
            // keys, whatever the subclass holds.
            var jsonClass = new JSONClass();
            return jsonClass.ToString();
        }
    
    
        /// <summary>
        /// The argument is ignored, so a deserialized instance keeps only its constructor defaults.
        /// </summary>
        public virtual void Deserialize(string json)
        {
        }
    }
}

namespace TaldeTec
{
    /// <summary>
    /// Same shape as AddUserAwardEventBase: Serialize yields an object with no keys and Deserialize
    /// ignores its input.
    /// </summary>
    public  class ExchangeAwardEventBase : IJSonSerializable
    {
    
    
        
        public ExchangeAwardEventBase()
        {
        }
    
        public virtual string Serialize()
        {
            var jsonClass = new JSONClass();
            return jsonClass.ToString();
        }
    
    
        public virtual void Deserialize(string json)
        {
        }
    }
}

namespace TaldeTec
{
    public  class AddUserAwardEvent : AddUserAwardEventBase
    {
        /// <summary>
        /// Defaults to false, and the inherited Serialize does not write it.
        /// </summary>
        public       bool isSucceed;  
        public AddUserAwardEvent() : 
                base()
        {
        }
    }
}

namespace TaldeTec
{
    public  class ExchangeAwardEvent : ExchangeAwardEventBase
    {
        public ExchangeAwardEvent() : 
                base()
        {
        }
    }
}

namespace TaldeTec
{
    public  class GradeLoader : GradeLoaderBase
    {
        
        public override void Load()
        {
            // The base load runs first, so the base loader's own setup is done before the three
            // grade services are added.
            base.Load();
            Container.RegisterService(new AwardServices());
            Container.RegisterService(new GradeRecordServices());
            Container.RegisterService(new UserAwardServices());
        }
    }
}

namespace TaldeTec
{
    /// <summary>
    /// Gives an award icon view typed access to its AwardDetailViewModel and helpers that publish
    /// that view model's four commands.
    /// </summary>
    public  class AwardDetailIconBase : ViewComponent
    {
        public virtual AwardDetailViewModel AwardDetail
        {
            get
            {
                // A direct cast, so it throws InvalidCastException when the view is bound to a
                // different view model type.
                return (AwardDetailViewModel)View.ViewModelObject;
            }
        }
        /// <summary>
        /// The parameterless overloads build a new command with Sender already set to the current
        /// view model and push it into the matching stream.
        /// </summary>
        public virtual void ExecuteRefreshAward()
        {
            AwardDetail.RefreshAward.OnNext(new RefreshAwardCommand() {Sender = AwardDetail});
        }
        public virtual void ExecuteDeleteAwardHint()
        {
            AwardDetail.DeleteAwardHint.OnNext(new DeleteAwardHintCommand() {Sender = AwardDetail});
        }
        public virtual void ExecuteGetAwardHint()
        {
            AwardDetail.GetAwardHint.OnNext(new GetAwardHintCommand() {Sender = AwardDetail});
        }
        public virtual void ExecuteAddAwardHint()
        {
            AwardDetail.AddAwardHint.OnNext(new AddAwardHintCommand() {Sender = AwardDetail});
        }
        /// <summary>
        /// The overloads that take a command overwrite any Sender the caller set with the current
        /// view model before publishing; a null command throws on that assignment.
        /// </summary>
        public virtual void ExecuteRefreshAward(RefreshAwardCommand command)
        {
            command.Sender = AwardDetail;
            AwardDetail.RefreshAward.OnNext(command);
        }
        public virtual void ExecuteDeleteAwardHint(DeleteAwardHintCommand command)
        {
            command.Sender = AwardDetail;
            AwardDetail.DeleteAwardHint.OnNext(command);
        }
        public virtual void ExecuteGetAwardHint(GetAwardHintCommand command)
        {
            command.Sender = AwardDetail;
            AwardDetail.GetAwardHint.OnNext(command);
        }
        public virtual void ExecuteAddAwardHint(AddAwardHintCommand command)
        {
            command.Sender = AwardDetail;
            AwardDetail.AddAwardHint.OnNext(command);
        }
    }
}

namespace TaldeTec
{
    /// <summary>
    /// Typed access to GradeRecordsViewModel plus helpers that publish its one command,
    /// GetGradeRecords.
    /// </summary>
    public  class GradeRecordBase : ViewComponent
    {
        public virtual GradeRecordsViewModel GradeRecords
        {
            get
            {
                return (GradeRecordsViewModel)View.ViewModelObject;
            }
        }
        public virtual void ExecuteGetGradeRecords()
        {
            GradeRecords.GetGradeRecords.OnNext(new GetGradeRecordsCommand() {Sender = GradeRecords});
        }
        public virtual void ExecuteGetGradeRecords(GetGradeRecordsCommand command)
        {
            command.Sender = GradeRecords;
            GradeRecords.GetGradeRecords.OnNext(command);
        }
    }
}

namespace TaldeTec
{
    /// <summary>
    /// Adds only typed access to UserGradeInfoViewModel; it publishes no commands.
    /// </summary>
    public  class GradeInfoStateBase : ViewComponent
    {
        public virtual UserGradeInfoViewModel UserGradeInfo
        {
            get
            {
                return (UserGradeInfoViewModel)View.ViewModelObject;
            }
        }
    }
}

namespace TaldeTec
{
    /// <summary>
    /// Typed access to IsAdministratorViewModel plus helpers that publish its GetAdministrator
    /// command.
    /// </summary>
    public  class CheckQRCodeBase : ViewComponent
    {
        public virtual IsAdministratorViewModel IsAdministrator
        {
            get
            {
                return (IsAdministratorViewModel)View.ViewModelObject;
            }
        }
        public virtual void ExecuteGetAdministrator()
        {
            IsAdministrator.GetAdministrator.OnNext(new GetAdministratorCommand() {Sender = IsAdministrator});
        }
        public virtual void ExecuteGetAdministrator(GetAdministratorCommand command)
        {
            command.Sender = IsAdministrator;
            IsAdministrator.GetAdministrator.OnNext(command);
        }
    }
}

namespace TaldeTec
{
    /// <summary>
    /// Has the same members as AwardDetailIconBase and publishes into the same AwardDetailViewModel
    /// commands.
    /// </summary>
    public  class AwardParameterItemBase : ViewComponent
    {
        public virtual AwardDetailViewModel AwardDetail
        {
            get
            {
                return (AwardDetailViewModel)View.ViewModelObject;
            }
        }
        public virtual void ExecuteRefreshAward()
        {
            AwardDetail.RefreshAward.OnNext(new RefreshAwardCommand() {Sender = AwardDetail});
        }
        public virtual void ExecuteDeleteAwardHint()
        {
            AwardDetail.DeleteAwardHint.OnNext(new DeleteAwardHintCommand() {Sender = AwardDetail});
        }
        public virtual void ExecuteGetAwardHint()
        {
            AwardDetail.GetAwardHint.OnNext(new GetAwardHintCommand() {Sender = AwardDetail});
        }
        public virtual void ExecuteAddAwardHint()
        {
            AwardDetail.AddAwardHint.OnNext(new AddAwardHintCommand() {Sender = AwardDetail});
        }
        public virtual void ExecuteRefreshAward(RefreshAwardCommand command)
        {
            command.Sender = AwardDetail;
            AwardDetail.RefreshAward.OnNext(command);
        }
        public virtual void ExecuteDeleteAwardHint(DeleteAwardHintCommand command)
        {
            command.Sender = AwardDetail;
            AwardDetail.DeleteAwardHint.OnNext(command);
        }
        public virtual void ExecuteGetAwardHint(GetAwardHintCommand command)
        {
            command.Sender = AwardDetail;
            AwardDetail.GetAwardHint.OnNext(command);
        }
        public virtual void ExecuteAddAwardHint(AddAwardHintCommand command)
        {
            command.Sender = AwardDetail;
            AwardDetail.AddAwardHint.OnNext(command);
        }
    }
}

namespace Assets.Code.Grade.Services
{
    /// <summary>
    /// Wraps four award endpoints on the injected RestService; each method awaits one request and
    /// returns the response's Result.
    /// </summary>
    public  class UserAwardServices : SystemService
    {
        [Inject]
        public RestService RestService
        {
            get;
            set;
        }
    
        /// <summary>
        /// The id goes as its decimal string in the PUT body, for example 7 becomes "7"; the
        /// awaited value is unwrapped through Result.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> AddUserAward(int awardId)
        {
        
            var result = await RestService.Put<bool>("/award/AddUserAward",awardId.ToString());
            return result.Result;
        }
    
        /// <summary>
        /// Same request form as AddUserAward; only the endpoint path differs.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> AddAwardHint(int awardId)
        {
        
            var result = await RestService.Put<bool>("/award/UserAwardHint/Add", awardId.ToString());
            return result.Result;
        }
    
        /// <summary>
        /// Same request form as AddAwardHint, sent to the delete path.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> DeleteAwardHint(int awardId)
        {
        
            var result = await RestService.Put<bool>("/award/UserAwardHint/Delete", awardId.ToString());
            return result.Result;
        }
    
        public async System.Threading.Tasks.Task<List<UserAwardDto>> GetUserAward()
        {
        
            // A GET with null as the second argument; the list comes back through Result.
            var result = await RestService.Get<List<UserAwardDto>>("/award/UserAwardInfo",null);
            return result.Result;
        }
    }
}

namespace TaldeTec
{
    public  class AwardDetailIcon : AwardDetailIconBase
    {
        /// <summary>
        /// Must be assigned before SetAwardIcon is called, since the method uses it without a
        /// check.
        /// </summary>
        public UnityEngine.UI.Image AwardIcon;
    
    
        public void SetAwardIcon(Texture2D texture2D)
        {
            // Passes the texture to ChangeImageSprite on the assigned image.
            AwardIcon.ChangeImageSprite (texture2D);
        }
    }
}

namespace TaldeTec
{
    public  class AwardParameterItem : AwardParameterItemBase
    {
    
    }
}

namespace TaldeTec
{
    public  class CheckQRCode : CheckQRCodeBase
    {
    
        public void SetAdministor(bool isAdministor)
        {
            // Switches the whole GameObject, so false hides this component's object together with
            // its children.
            this.gameObject.SetActive(isAdministor);
        }
    
    
    }
}

namespace TaldeTec
{
    public  class GradeInfoState : GradeInfoStateBase
    {
        public UnityEngine.UI.Text GradeText;
        
        /// <summary>
        /// Orange is used for a grade of zero or below, and green for a grade above zero.
        /// </summary>
        private readonly Color32 orange = new Color32(251, 118, 43, 255);
        private readonly Color32 green = new Color32(134, 201, 100, 255);
    
    
        public void SetGrade(int grade)
        {
            // The test is strict: 5 shows "5" in green, while 0 and -3 show "0" and "-3" in
            // orange.
            if (grade > 0)
            {
                GradeText.color = green;
            }
            else
            {
                GradeText.color = orange;
            }
            // The text is set after either branch, so the number always shows, only its colour
            // changes.
            GradeText.text = grade.ToString();
        }
    }
}

namespace TaldeTec
{
    public  class GradeRecord : GradeRecordBase
    {
        /// <summary>
        /// The object that ShowEmpty turns on or off; it must be assigned for that call to work.
        /// </summary>
        public UnityEngine.GameObject Empty;
    
    
        public void ShowEmpty(bool isAction)
        {
            // Logs the referenced object before toggling it.
            Debug.Log(Empty);
            Empty.SetActive(isAction);
        }
    }
}

namespace TaldeTec
{
    /// <summary>
    /// Carries no data beyond ViewModelCommand; the view components fill in Sender.
    /// </summary>
    public  class RefreshAwardCommand : ViewModelCommand
    {
    }
}

namespace TaldeTec
{
    public  class DeleteAwardHintCommand : ViewModelCommand
    {
    }
}

namespace TaldeTec
{
    public  class GetAwardHintCommand : ViewModelCommand
    {
    }
}

namespace TaldeTec
{
    public  class GetGradeRecordsCommand : ViewModelCommand
    {
    }
}

namespace TaldeTec
{
    public  class AddUserAwardCommand : ViewModelCommand
    {
    }
}

namespace TaldeTec
{
    public  class AddAwardHintCommand : ViewModelCommand
    {
    }
}

namespace TaldeTec
{
    public  class GetAdministratorCommand : ViewModelCommand
    {
    }
}

namespace TaldeTec
{
    /// <summary>
    /// A plain class with an empty constructor that does not derive from ViewModelCommand, unlike
    /// the command types above.
    /// </summary>
    public  class ClickAwardCommand
    {
        public ClickAwardCommand()
        {
    
        }
    }
}

namespace TaldeTec
{
    /// <summary>
    /// A separate plain class from GetAdministratorCommand; it has no base type and no data.
    /// </summary>
    public  class GerAdministratorCommand
    {
        public GerAdministratorCommand()
        {
    
        }
    }
}
