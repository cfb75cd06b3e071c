/*
 * Registers six grade and award controllers in a uFrame dependency container, each paired with a
 * view model manager for its view model type. Each controller sits in a backing field that the
 * container may fill through an injected property. If nothing has been set when the property is
 * read, the getter asks the container to build one and keeps it. Load reads each property once, so
 * each controller it registers is either the injected instance or one created at that moment.
 */
using TaldeTec;
using UnityEngine;
using Random = UnityEngine.Random;
using Newtonsoft.Json;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec {
/// <summary>
/// Loader for the grade system; Load is overridable, so a subclass can change or extend what gets
/// registered.
/// </summary>
public class GradeLoaderBase : uFrame.Kernel.SystemLoader {
    
    /// <summary>
    /// Backing field for the lazily created controller; it stays null until the property is set or
    /// first read.
    /// </summary>
    private AwardParameterController _AwardParameterController;
    
    private IsAdministratorController _IsAdministratorController;
    
    private GradeRecordsController _GradeRecordsController;
    
    private AwardDetailController _AwardDetailController;
    
    private UserGradeInfoController _UserGradeInfoController;
    
    private ExchangeAwardController _ExchangeAwardController;
    
    /// <summary>
    /// Marked for injection, so the container can assign this before Load runs; the getter builds
    /// an instance only when nothing has been assigned.
    /// </summary>
    [uFrame.IOC.Inject()]
    public virtual AwardParameterController AwardParameterController {
        get {
            if ((this._AwardParameterController == null)) {
                // The as cast yields null if the created object is not this controller type; the
                // field then stays null and the next read tries again.
                this._AwardParameterController = (Container.CreateInstance(typeof(AwardParameterController)) as AwardParameterController);
            }
            return this._AwardParameterController;
        }
        set {
            // Assigning null clears the cached controller, so the next read builds a fresh one.
            this._AwardParameterController = value;
        }
    }
    
    [uFrame.IOC.Inject()]
    public virtual IsAdministratorController IsAdministratorController {
        get {
            if ((this._IsAdministratorController == null)) {
                this._IsAdministratorController = (Container.CreateInstance(typeof(IsAdministratorController)) as IsAdministratorController);
            }
            return this._IsAdministratorController;
        }
        set {
            this._IsAdministratorController = value;
        }
    }
    
    [uFrame.IOC.Inject()]
    public virtual GradeRecordsController GradeRecordsController {
        get {
            if ((this._GradeRecordsController == null)) {
                this._GradeRecordsController = (Container.CreateInstance(typeof(GradeRecordsController)) as GradeRecordsController);
            }
            return this._GradeRecordsController;
        }
        set {
            this._GradeRecordsController = value;
        }
    }
    
    [uFrame.IOC.Inject()]
    public virtual AwardDetailController AwardDetailController {
        get {
            if ((this._AwardDetailController == null)) {
                this._AwardDetailController = (Container.CreateInstance(typeof(AwardDetailController)) as AwardDetailController);
            }
            return this._AwardDetailController;
        }
        set {
            this._AwardDetailController = value;
        }
    }
    
    [uFrame.IOC.Inject()]
    public virtual UserGradeInfoController UserGradeInfoController {
        get {
            if ((this._UserGradeInfoController == null)) {
                this._UserGradeInfoController = (Container.CreateInstance(typeof(UserGradeInfoController)) as UserGradeInfoController);
            }
            return this._UserGradeInfoController;
        }
        set {
            this._UserGradeInfoController = value;
        }
    }
    
    [uFrame.IOC.Inject()]
    public virtual ExchangeAwardController ExchangeAwardController {
        get {
            if ((this._ExchangeAwardController == null)) {
                this._ExchangeAwardController = (Container.CreateInstance(typeof(ExchangeAwardController)) as ExchangeAwardController);
            }
            return this._ExchangeAwardController;
        }
        set {
            this._ExchangeAwardController = value;
        }
    }
    
    /// <summary>
    /// For each view model type, a new empty view model manager is registered first, then the
    /// controller that serves that type.
    /// </summary>
    public override void Load() {
        this.Container.RegisterViewModelManager<TaldeTec.AwardParameterViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.AwardParameterViewModel>());
        // Reading the property here creates the controller through the getter when none was
        // injected, and the container then holds that same instance.
        this.Container.RegisterController<TaldeTec.AwardParameterController>(this.AwardParameterController);
        this.Container.RegisterViewModelManager<TaldeTec.IsAdministratorViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.IsAdministratorViewModel>());
        this.Container.RegisterController<TaldeTec.IsAdministratorController>(this.IsAdministratorController);
        this.Container.RegisterViewModelManager<TaldeTec.GradeRecordsViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.GradeRecordsViewModel>());
        this.Container.RegisterController<TaldeTec.GradeRecordsController>(this.GradeRecordsController);
        this.Container.RegisterViewModelManager<TaldeTec.AwardDetailViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.AwardDetailViewModel>());
        this.Container.RegisterController<TaldeTec.AwardDetailController>(this.AwardDetailController);
        this.Container.RegisterViewModelManager<TaldeTec.UserGradeInfoViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.UserGradeInfoViewModel>());
        this.Container.RegisterController<TaldeTec.UserGradeInfoController>(this.UserGradeInfoController);
        this.Container.RegisterViewModelManager<TaldeTec.ExchangeAwardViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.ExchangeAwardViewModel>());
        // Last pair. A new controller type added to this loader needs its own field, its own
        // injectable property and a matching manager and controller registration here.
        this.Container.RegisterController<TaldeTec.ExchangeAwardController>(this.ExchangeAwardController);
    }
}
}
