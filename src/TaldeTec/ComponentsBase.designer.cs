using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class UserNicknameTextBase : ViewComponent
    {
        public virtual UserInfoViewModel UserInfo
        {
            get { return (UserInfoViewModel)View.ViewModelObject; }
        }

        public virtual void ExecuteChangeUserInfo()
        {
            UserInfo.ChangeUserInfo.OnNext(new ChangeUserInfoCommand() { Sender = UserInfo });
        }

        public virtual void ExecuteGetUserInfo()
        {
            UserInfo.GetUserInfo.OnNext(new GetUserInfoCommand() { Sender = UserInfo });
        }

        public virtual void ExecuteChangeUserInfo(ChangeUserInfoCommand command)
        {
            command.Sender = UserInfo;
            UserInfo.ChangeUserInfo.OnNext(command);
        }

        public virtual void ExecuteGetUserInfo(GetUserInfoCommand command)
        {
            command.Sender = UserInfo;
            UserInfo.GetUserInfo.OnNext(command);
        }
    }

    public class MyGradeNodeBase : ViewComponent
    {
        public virtual MyGradeGuiViewModel MyGradeGui
        {
            get { return (MyGradeGuiViewModel)View.ViewModelObject; }
        }

        public virtual void ExecuteGetChangeItems()
        {
            MyGradeGui.GetChangeItems.OnNext(new GetChangeItemsCommand() { Sender = MyGradeGui });
        }

        public virtual void ExecuteGetRecords()
        {
            MyGradeGui.GetRecords.OnNext(new GetRecordsCommand() { Sender = MyGradeGui });
        }

        public virtual void ExecuteGetChangeItems(GetChangeItemsCommand command)
        {
            command.Sender = MyGradeGui;
            MyGradeGui.GetChangeItems.OnNext(command);
        }

        public virtual void ExecuteGetRecords(GetRecordsCommand command)
        {
            command.Sender = MyGradeGui;
            MyGradeGui.GetRecords.OnNext(command);
        }
    }

    public class UserGradeTextBase : ViewComponent
    {
        public virtual UserGradeGuiViewModel UserGradeGui
        {
            get { return (UserGradeGuiViewModel)View.ViewModelObject; }
        }

        public virtual void ExecuteGetUserGrade()
        {
            UserGradeGui.GetUserGrade.OnNext(new GetUserGradeCommand() { Sender = UserGradeGui });
        }

        public virtual void ExecuteCommands()
        {
            UserGradeGui.Commands.OnNext(new CommandsCommand() { Sender = UserGradeGui });
        }

        public virtual void ExecuteGetUserGrade(GetUserGradeCommand command)
        {
            command.Sender = UserGradeGui;
            UserGradeGui.GetUserGrade.OnNext(command);
        }

        public virtual void ExecuteCommands(CommandsCommand command)
        {
            command.Sender = UserGradeGui;
            UserGradeGui.Commands.OnNext(command);
        }
    }

    public class GradeTaskObjBase : ViewComponent
    {
        public virtual GradeTaskViewModel GradeTask
        {
            get { return (GradeTaskViewModel)View.ViewModelObject; }
        }

        public virtual void ExecuteGetGradeTask()
        {
            GradeTask.GetGradeTask.OnNext(new GetGradeTaskCommand() { Sender = GradeTask });
        }

        public virtual void ExecuteGetGradeTask(GetGradeTaskCommand command)
        {
            command.Sender = GradeTask;
            GradeTask.GetGradeTask.OnNext(command);
        }
    }

    public class MineLevelIconBase : ViewComponent
    {
        public virtual MineLevelViewModel MineLevel
        {
            get { return (MineLevelViewModel)View.ViewModelObject; }
        }
    }

    public class RecordNullObjBase : ViewComponent
    {
        public virtual MyGradeRecordGuiViewModel MyGradeRecordGui
        {
            get { return (MyGradeRecordGuiViewModel)View.ViewModelObject; }
        }

        public virtual void ExecuteGetMyGradeRecords()
        {
            MyGradeRecordGui.GetMyGradeRecords.OnNext(new GetMyGradeRecordsCommand() { Sender = MyGradeRecordGui });
        }

        public virtual void ExecuteGetMyGradeRecords(GetMyGradeRecordsCommand command)
        {
            command.Sender = MyGradeRecordGui;
            MyGradeRecordGui.GetMyGradeRecords.OnNext(command);
        }
    }

    public class MyGradeRecordObjBase : ViewComponent
    {
        public virtual MyGradeRecordGuiViewModel MyGradeRecordGui
        {
            get { return (MyGradeRecordGuiViewModel)View.ViewModelObject; }
        }

        public virtual void ExecuteGetMyGradeRecords()
        {
            MyGradeRecordGui.GetMyGradeRecords.OnNext(new GetMyGradeRecordsCommand() { Sender = MyGradeRecordGui });
        }

        public virtual void ExecuteGetMyGradeRecords(GetMyGradeRecordsCommand command)
        {
            command.Sender = MyGradeRecordGui;
            MyGradeRecordGui.GetMyGradeRecords.OnNext(command);
        }
    }

    public class GradeTaskItemImageBase : ViewComponent
    {
        public virtual GradeTaskItemViewModel GradeTaskItem
        {
            get { return (GradeTaskItemViewModel)View.ViewModelObject; }
        }

        public virtual void ExecuteClickGradeTask()
        {
            GradeTaskItem.ClickGradeTask.OnNext(new ClickGradeTaskCommand() { Sender = GradeTaskItem });
        }

        public virtual void ExecuteGetGradeTasks()
        {
            GradeTaskItem.GetGradeTasks.OnNext(new GetGradeTasksCommand() { Sender = GradeTaskItem });
        }

        public virtual void ExecuteClickGradeTask(ClickGradeTaskCommand command)
        {
            command.Sender = GradeTaskItem;
            GradeTaskItem.ClickGradeTask.OnNext(command);
        }

        public virtual void ExecuteGetGradeTasks(GetGradeTasksCommand command)
        {
            command.Sender = GradeTaskItem;
            GradeTaskItem.GetGradeTasks.OnNext(command);
        }
    }
}
