/*
 * Registers the weather controllers and their view-model managers with the container when the
 * system loads. Each controller property builds its instance through Container.CreateInstance on
 * first read, unless one was injected or set. Load reads those properties, so each controller is
 * created once per loader and is registered right after the manager for its view-model type.
 */
using TaldeTec;
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using Random = UnityEngine.Random;



namespace TaldeTec
{
public class WeatherLoaderBase : SystemLoader
{
	private TaldeTec.WeatherItemController _WeatherItemController;
	
	private TaldeTec.WeatherController _WeatherController;
	
    public WeatherLoaderBase()
    {
        
                    
                

    }
    
	[uFrame.IOC.Inject]
	public virtual TaldeTec.WeatherItemController WeatherItemController
	{
	    get
		{
			// Lazy creation: the first get makes the instance, and later gets return that same
			// one.
			if (_WeatherItemController == null){
                	this._WeatherItemController = (Container.CreateInstance(typeof(TaldeTec.WeatherItemController)) as TaldeTec.WeatherItemController);
                }
			return _WeatherItemController;
		}
		set
		{
		    _WeatherItemController = value;
		    
		}
	}
	
	[uFrame.IOC.Inject]
	public virtual TaldeTec.WeatherController WeatherController
	{
	    get
		{
			if (_WeatherController == null){
                	this._WeatherController = (Container.CreateInstance(typeof(TaldeTec.WeatherController)) as TaldeTec.WeatherController);
                }
			return _WeatherController;
		}
		set
		{
		    _WeatherController = value;
		    
		}
	}

	

				
	
	//<summary>
	// The Load method for IInitialize
	//</summary>
	public override void Load()
	{
		// Each manager is registered before its controller, so it is already in the container when
		// the controller is registered.
		Container.RegisterViewModelManager<TaldeTec.WeatherItemViewModel>( new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.WeatherItemViewModel>());
		Container.RegisterController<TaldeTec.WeatherItemController>(this.WeatherItemController);

		Container.RegisterViewModelManager<TaldeTec.WeatherViewModel>( new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.WeatherViewModel>());
		Container.RegisterController<TaldeTec.WeatherController>(this.WeatherController);
    }

}
}
