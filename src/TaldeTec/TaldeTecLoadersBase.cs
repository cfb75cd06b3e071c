/*
 * Registers three controllers and a view-model manager for each one's view model in the container
 * during Load. It also gives a view component a way to push GetAccomplishments commands into its
 * view model. Each controller property creates its instance from the container on first read,
 * unless one was already injected or set, so Load registers whichever instance exists. The view
 * component casts its view's view model and sends commands through that model's GetAccomplishments
 * stream, setting the sender first.
 */
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
namespace TaldeTec {
    public class AccomplishmentLoaderBase : uFrame.Kernel.SystemLoader {
    	private AccomplishmentItemController _AccomplishmentItemController;
    	private AccomplishmentsController _AccomplishmentsController;
    	private MineAccomplishmentsController _MineAccomplishmentsController;
    	
        public AccomplishmentLoaderBase() {
        }

        /// <summary>
        /// Marked for injection so a container-supplied controller replaces the lazy default;
        /// setting null makes the next read create a new one.
        /// </summary>
        [Inject]
    	public virtual AccomplishmentItemController AccomplishmentItemController {
            get {
    			// An instance is created only when nothing was injected or set. The as-cast yields
    			// null if the created object is another type, so the check runs again on the next
    			// read.
    			if (_AccomplishmentItemController == null) {
                    _AccomplishmentItemController = Container.CreateInstance(typeof(AccomplishmentItemController)) as AccomplishmentItemController;
                }
                return _AccomplishmentItemController;
            }
            set {
                _AccomplishmentItemController = value;
            }
        }
        [Inject]
    	public virtual AccomplishmentsController AccomplishmentsController {
            get {
    			if (_AccomplishmentsController == null) {
                    _AccomplishmentsController = Container.CreateInstance(typeof(AccomplishmentsController)) as AccomplishmentsController;
                }
                return _AccomplishmentsController;
            }
            set {
                _AccomplishmentsController = value;
            }
        }
        [Inject]
    	public virtual MineAccomplishmentsController MineAccomplishmentsController {
            get {
    			if (_MineAccomplishmentsController == null) {
                    _MineAccomplishmentsController = Container.CreateInstance(typeof(MineAccomplishmentsController)) as MineAccomplishmentsController;
                }
                return _MineAccomplishmentsController;
            }
            set {
                _MineAccomplishmentsController = value;
            }
        }
        /// <summary>
        /// Each view-model manager is registered just before its controller. The controller comes
        /// from its property, which creates it on demand, so Load works even when nothing was
        /// injected.
        /// </summary>
        public override void Load() {
            Container.RegisterViewModelManager<global::TaldeTec.AccomplishmentItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<global::TaldeTec.AccomplishmentItemViewModel>());
            Container.RegisterController(this.AccomplishmentItemController);

            Container.RegisterViewModelManager<global::TaldeTec.AccomplishmentsViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<global::TaldeTec.AccomplishmentsViewModel>());
            Container.RegisterController(this.AccomplishmentsController);

            Container.RegisterViewModelManager<global::TaldeTec.MineAccomplishmentsViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<global::TaldeTec.MineAccomplishmentsViewModel>());
            Container.RegisterController(this.MineAccomplishmentsController);
        }
    }

    public class MineAccomplishmentObjBase : uFrame.MVVM.Views.ViewComponent {
        public MineAccomplishmentObjBase() {
        }
    	
    	/// <summary>
    	/// The "This" view model.
    	/// </summary>
    	public virtual MineAccomplishmentsViewModel MineAccomplishments {
    		get {
    			// The cast throws if the view's model is another type, so this is valid only while
    			// the component sits on a view bound to a MineAccomplishmentsViewModel.
    			return ((MineAccomplishmentsViewModel)(this.View.ViewModelObject));
    		}
    	}

    	/// <summary>
    	/// Execute the ExecuteGetAccomplishments command
    	/// </summary>
        public virtual void ExecuteGetAccomplishments()  {
            // Builds a new command on each call, with Sender set to the current view model, and
            // pushes it into the command stream.
            MineAccomplishments.GetAccomplishments.OnNext(new GetAccomplishmentsCommand() { Sender = MineAccomplishments });
        }

    	/// <summary>
    	/// Execute the ExecuteGetAccomplishments command
    	/// </summary>
    	/// <param name="command">The command class which is invoked when this command is executed.</param>
        public virtual void ExecuteGetAccomplishments(GetAccomplishmentsCommand command)  {
    		// Replaces any sender the caller set, so subscribers see this view's view model.
    		command.Sender = MineAccomplishments;
            MineAccomplishments.GetAccomplishments.OnNext(command);
        }
    }
}
