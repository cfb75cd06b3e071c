namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    
    
    /// <summary>
    /// Place for extra main-page registrations; it now only runs the base Load.
    /// </summary>
    public class MainpageLoader : MainpageLoaderBase
    {
        
        public MainpageLoader()
        {
        }
        
        public override void Load()
        {
            base.Load();
        }
    }
}
