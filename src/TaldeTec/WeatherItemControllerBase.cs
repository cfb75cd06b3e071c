/*
 * Base controller for WeatherItemViewModel. Initialize casts the incoming view model and adds it
 * to the injected manager, DisposingViewModel removes it, and CreateEmpty builds an instance bound
 * to the controller's event aggregator. No commands are wired, so item view models only carry
 * data.
 */
namespace TaldeTec
{
    public class WeatherItemControllerBase : uFrame.MVVM.Controller
    	
    {
		private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.WeatherItemViewModel> _WeatherItemViewModelManager;
		
		public WeatherItemControllerBase()
		{
			
		}	
		
		/// <summary>
		/// Injected under the name "WeatherItem"; WeatherItemViewModels and the add and remove
		/// calls fail until it is set.
		/// </summary>
		[uFrame.IOC.Inject("WeatherItem")]
		public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.WeatherItemViewModel> WeatherItemViewModelManager 
		{
			get
			{
				return _WeatherItemViewModelManager;
			}
			set
			{
				_WeatherItemViewModelManager = value;
				
				
			}
		}
		
		public System.Collections.Generic.IEnumerable<TaldeTec.WeatherItemViewModel> WeatherItemViewModels
		{
			get
			{
				return this.WeatherItemViewModelManager.ViewModels;
			}
		}
		
		public override void Setup()
		{
			base.Setup();
		}
	
		
		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel )
		{
			base.Initialize(viewModel);
			this.InitializeWeatherItem(((TaldeTec.WeatherItemViewModel)(viewModel)));
		}

		public virtual TaldeTec.WeatherItemViewModel CreateWeatherItem(  )
		{
			// A fresh GUID string serves as the identifier of each created item.
			return ((TaldeTec.WeatherItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			return new WeatherItemViewModel(this.EventAggregator);
		}
		
		public virtual  void InitializeWeatherItem( TaldeTec.WeatherItemViewModel viewModel  )
		{
			this.WeatherItemViewModelManager.Add(viewModel);

		}
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			this.WeatherItemViewModelManager.Remove(viewModel);

		}
    }
}
