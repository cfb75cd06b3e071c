/*
 * Declares five empty command types, one per share or pop action, each sent through a
 * ShareMainViewModel signal carrying only base data such as Sender.
 */
using uFrame.MVVM.ViewModels;


namespace TaldeTec {
    public class ShareQQCommand : ViewModelCommand
    {
        
    }
    
    public class ShareWXCommand : ViewModelCommand
    {
        
    }
    
    public class ShareWEIBOCommand : ViewModelCommand
    {
        
    }
    
    public class ShareWXFriendCommand : ViewModelCommand
    {
        
    }
    
    public class PopCommand : ViewModelCommand
    {
        
    }
}
