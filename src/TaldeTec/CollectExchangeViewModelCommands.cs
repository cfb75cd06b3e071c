namespace TaldeTec
{
    /// <summary>
    /// Command ViewModel for the CollectItemDetail.RefreshItem command
    /// This is used to refresh collect item
    /// </summary>
    public class RefreshItemCommand : uFrame.MVVM.ViewModels.ViewModelCommand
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
    /// <summary>
    /// Command ViewModel for the CollectExchange.RefreshData command
    /// This is used to Refresh the data
    /// </summary>
    public class RefreshDataCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        /// <summary>
        /// The bool argument is passed through unchanged; this file gives it no meaning.
        /// </summary>
        private bool _Argument;
        public bool Argument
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
    /// <summary>
    /// Command ViewModel for the CollectExchange.ExChangeItem command
    /// This is used to exchange item
    /// </summary>
    public class ExChangeItemCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        /// <summary>
        /// The int argument is the only input the exchange command carries.
        /// </summary>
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
