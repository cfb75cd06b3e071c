namespace TaldeTec
{
    using uFrame.MVVM.Views;

    /// <summary>
    /// The view of the model display screen (ModelDisplayGui): once bound, its view model is made and initialized by
    /// ModelDisplayController, which then fills the role list.
    /// </summary>
    public class ModelDisplayView : ViewBase
    {
        public override System.Type ViewModelType
        {
            get { return typeof(ModelDisplayViewModel); }
        }

        public ModelDisplayViewModel ModelDisplay
        {
            get { return (ModelDisplayViewModel)ViewModelObject; }
        }
    }
}
