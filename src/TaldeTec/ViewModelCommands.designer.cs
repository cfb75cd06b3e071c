using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// Opens the whole introduction of a place. Carries no argument.
    /// </summary>
    public class AllIntroBtnCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Plays or stops the narration of a place. Carries no argument.
    /// </summary>
    public class AudioBtnCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Leaves the screen. Carries no argument.
    /// </summary>
    public class BackBtnCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// A click on an item. Carries no argument.
    /// </summary>
    public class ClickCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Opens the comments of a place. Carries no argument.
    /// </summary>
    public class CommentBtnCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Opens the explore points of a place. Carries no argument.
    /// </summary>
    public class ExploreBtnCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Loads all serves. Carries no argument.
    /// </summary>
    public class GetAllServesCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Loads the award knapsack. Carries no argument.
    /// </summary>
    public class GetAwardKnapsackCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Loads the view model's data. Carries no argument.
    /// </summary>
    public class GetDataCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// The id of the view model changed. Carries no argument.
    /// </summary>
    public class IdChangeCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Toggles the like of a place. Carries no argument.
    /// </summary>
    public class LikeBtnCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// The place id of the view model changed. Carries no argument.
    /// </summary>
    public class PlaceIdChangeCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Shows the place on the map. Carries no argument.
    /// </summary>
    public class PosBtnCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Reloads the routes. Carries no argument.
    /// </summary>
    public class RefrshRouteCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Sets the main route again after a login. Carries no argument.
    /// </summary>
    public class ResetMainRouteWhenLoginCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Reloads the view model; the int Argument is what the view passes (an id or a page), 0 when
    /// none.
    /// </summary>
    public class RefreshCommand : ViewModelCommand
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
    /// Makes the route whose id is the Argument the main route.
    /// </summary>
    public class SetMainRouteCommand : ViewModelCommand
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
