/*
 * Defines a view-model command carrying one int Argument, stored in a plain backing field with no
 * checks.
 */
namespace TaldeTec
{
    
    
    public class SetLoveCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        
        private int _Argument;
        
        public int Argument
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
