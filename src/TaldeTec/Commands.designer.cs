using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GetUserGradeCommand : ViewModelCommand
    {
    }

    public class ClickSignCommand : ViewModelCommand
    {
    }

    public class GetMyGradeRecordsCommand : ViewModelCommand
    {
    }

    public class ClickGradeTaskCommand : ViewModelCommand
    {
    }

    public class ChangeUserInfoCommand : ViewModelCommand
    {
    }

    public class GetGradeTaskCommand : ViewModelCommand
    {
    }

    public class SetMusicValueCommand : ViewModelCommand
    {
    }

    public class SetVoiceValueCommand : ViewModelCommand
    {
    }

    public class SetEnableShakeCommand : ViewModelCommand
    {
    }

    public class GetChangeItemsCommand : ViewModelCommand
    {
    }

    public class GetRecordsCommand : ViewModelCommand
    {
    }

    public class GetGradeTasksCommand : ViewModelCommand
    {
    }

    public class GetUserInfoCommand : ViewModelCommand
    {
    }

    public class GetUserSignCommand : ViewModelCommand
    {
    }
}
