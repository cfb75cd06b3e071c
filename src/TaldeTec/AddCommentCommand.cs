/*
 * Defines a view-model command whose only payload is a PublicCommentItemViewModel, held in
 * Argument through a plain backing field.
 */
namespace TaldeTec
{
    
    
    public class AddCommentCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        
        private PublicCommentItemViewModel _Argument;
        
        public PublicCommentItemViewModel Argument
        {
            get
            {
                return _Argument;
            }
            set
            {
                _Argument = value;
            }
        }
        
    }
}
