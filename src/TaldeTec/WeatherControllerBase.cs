/*
 * Base controller that wires each WeatherViewModel into the MVVM flow. Initialize casts the view
 * model, points its RefreshData command at RefreshDataHandler and adds it to the injected manager,
 * and DisposingViewModel removes it again. The handler forwards the command's sender to the
 * virtual RefreshData, an empty hook that WeatherController overrides.
 */
namespace TaldeTec
{
    public class WeatherControllerBase : uFrame.MVVM.Controller
    	
    {
		private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.WeatherViewModel> _WeatherViewModelManager;
		
		public WeatherControllerBase()
		{
			
		}	
		
		/// <summary>
		/// The manager is injected under the name "Weather"; WeatherViewModels and the add and
		/// remove calls need it to be set first.
		/// </summary>
		[uFrame.IOC.Inject("Weather")]
		public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.WeatherViewModel> WeatherViewModelManager 
		{
			get
			{
				return _WeatherViewModelManager;
			}
			set
			{
				_WeatherViewModelManager = value;
				
				
			}
		}
		
		public System.Collections.Generic.IEnumerable<TaldeTec.WeatherViewModel> WeatherViewModels
		{
			get
			{
				return this.WeatherViewModelManager.ViewModels;
			}
		}
		
		public override void Setup()
		{
			base.Setup();
		}
	
		
		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel )
		{
			base.Initialize(viewModel);
			this.InitializeWeather(((TaldeTec.WeatherViewModel)(viewModel)));
		}

		public virtual TaldeTec.WeatherViewModel CreateWeather(  )
		{
			// Each call uses a fresh GUID string as the identifier of the new view model.
			return ((TaldeTec.WeatherViewModel)(this.Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			return new WeatherViewModel(this.EventAggregator);
		}
		
		public virtual  void InitializeWeather( TaldeTec.WeatherViewModel viewModel  )
		{
			// Subscribe to RefreshDataCommand
			viewModel.RefreshData.Action = new System.Action<RefreshDataCommand>(this.RefreshDataHandler);
			this.WeatherViewModelManager.Add(viewModel);

		}
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			this.WeatherViewModelManager.Remove(viewModel);

		}
		
		public virtual  void RefreshData( TaldeTec.WeatherViewModel viewModel  )
		{

		}

		public virtual  void RefreshDataHandler( TaldeTec.RefreshDataCommand command  )
		{
			// The as-cast gives null when the sender is not a WeatherViewModel, and that null is
			// passed on to RefreshData.
			this.RefreshData((command.Sender as TaldeTec.WeatherViewModel));
		}
    }
}
