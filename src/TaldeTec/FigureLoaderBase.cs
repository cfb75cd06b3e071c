/*
 * Registers the controllers and view model managers for eight screens or items, in pairs, when the
 * system loader runs. Each controller is exposed as an [Inject] property whose getter creates an
 * instance through Container.CreateInstance the first time it is read while its field is still
 * null, and otherwise returns whatever was stored or injected. Load registers, for each pair, a
 * fresh ViewModelManager for the view model type and then the controller taken from its property,
 * so reading the property inside Load is what creates the controller if it does not exist yet.
 */
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.EventSystems;

namespace TaldeTec
{
    /// <summary>
    /// This loader is used to load all subsystems related to the Figure aggregate
    /// </summary>
    /// <InheritedMembers>
    /// 
    ///                 bindings are used for mapping interface dependencies
    ///                 ex: IInventoryService, InventoryService 
    ///             
    ///                 factories are used to alter interfaces at runtime
    ///                 ex: IEnumerable<ChatItemViewModel>, New ClassName[]
    ///             
    ///                 instances are used to fill a constructor / property
    ///                 during initialization of a class which requires a type via dependency injection.
    ///                 ex: MyClass (ISkillService service = instance)                
    ///             
    /// </InheritedMembers>
    public class FigureLoaderBase : SystemLoader
    {
        /// <summary>
        /// Cache for the lazily created controller; it stays null until the getter runs or the
        /// setter stores a value.
        /// </summary>
        private KnapsacksController _KnapsacksController;
        
        private FigureSetMealItemController _FigureSetMealItemController;
        
        private SetMealShowFigureItemController _SetMealShowFigureItemController;
        
        private PathKnapsacksController _PathKnapsacksController;
        
        private FigureSetMealController _FigureSetMealController;
        
        private SetMealShowController _SetMealShowController;
        
        private FigureItemController _FigureItemController;
        private FigureDetailGuiController _FigureDetailGuiController;
        /// <summary>
        /// Marked for injection, so the container may set this property; if it does, the getter
        /// returns that instance instead of creating one.
        /// </summary>
        [Inject]
        public virtual KnapsacksController KnapsacksController
        {
            get
            {
                // Only a null field triggers creation, so after the first read every later read
                // returns the same controller.
                if (_KnapsacksController == null)
                {
                    // CreateInstance builds the controller through the container, which can
                    // resolve its own dependencies; the result is cast back to the concrete type.
                    _KnapsacksController =  (KnapsacksController)Container.CreateInstance(typeof(KnapsacksController));;
                }
                return _KnapsacksController;
            }
            // Storing a value here, including through injection, replaces the cached controller;
            // storing null makes the next read create a new one.
            set
            {
                _KnapsacksController  = value;
            }
        
        }
        
         /// <summary>
         /// Same lazy pattern as KnapsacksController: created on first read if the field is still
         /// null.
         /// </summary>
         [Inject]
        public virtual FigureSetMealItemController FigureSetMealItemController
        {
            get
            {
                if (_FigureSetMealItemController == null)
                {
                    _FigureSetMealItemController =  (FigureSetMealItemController)Container.CreateInstance(typeof(FigureSetMealItemController));;
                }
                return _FigureSetMealItemController;
            }
            set
            {
                _FigureSetMealItemController  = value;
            }
        
        }
        
         /// <summary>
         /// Same lazy pattern: the getter creates the controller once and then keeps returning it.
         /// </summary>
         [Inject]
        public virtual SetMealShowFigureItemController SetMealShowFigureItemController
        {
            get
            {
                if (_SetMealShowFigureItemController == null)
                {
                    _SetMealShowFigureItemController =  (SetMealShowFigureItemController)Container.CreateInstance(typeof(SetMealShowFigureItemController));;
                }
                return _SetMealShowFigureItemController;
            }
            set
            {
                _SetMealShowFigureItemController  = value;
            }
        
        }
        
         /// <summary>
         /// Same lazy pattern; the PathKnapsacks pair is registered separately from the Knapsacks
         /// pair below.
         /// </summary>
         [Inject]
        public virtual PathKnapsacksController PathKnapsacksController
        {
            get
            {
                if (_PathKnapsacksController == null)
                {
                    _PathKnapsacksController =  (PathKnapsacksController)Container.CreateInstance(typeof(PathKnapsacksController));;
                }
                return _PathKnapsacksController;
            }
            set
            {
                _PathKnapsacksController  = value;
            }
        
        }
        
         /// <summary>
         /// Same lazy pattern, backing the FigureSetMeal registration in Load.
         /// </summary>
         [Inject]
        public virtual FigureSetMealController FigureSetMealController
        {
            get
            {
                if (_FigureSetMealController == null)
                {
                    _FigureSetMealController =  (FigureSetMealController)Container.CreateInstance(typeof(FigureSetMealController));;
                }
                return _FigureSetMealController;
            }
            set
            {
                _FigureSetMealController  = value;
            }
        
        }
        
         /// <summary>
         /// Same lazy pattern, backing the SetMealShow registration in Load.
         /// </summary>
         [Inject]
        public virtual SetMealShowController SetMealShowController
        {
            get
            {
                if (_SetMealShowController == null)
                {
                    _SetMealShowController =  (SetMealShowController)Container.CreateInstance(typeof(SetMealShowController));;
                }
                return _SetMealShowController;
            }
            set
            {
                _SetMealShowController  = value;
            }
        
        }
        
         /// <summary>
         /// Same lazy pattern, backing the FigureItem registration in Load.
         /// </summary>
         [Inject]
        public virtual FigureItemController FigureItemController
        {
            get
            {
                if (_FigureItemController == null)
                {
                    _FigureItemController =  (FigureItemController)Container.CreateInstance(typeof(FigureItemController));;
                }
                return _FigureItemController;
            }
            set
            {
                _FigureItemController  = value;
            }
        
        }
        
         /// <summary>
         /// Same lazy pattern, backing the FigureDetailGui registration in Load.
         /// </summary>
         [Inject]
        public virtual FigureDetailGuiController FigureDetailGuiController
        {
            get
            {
                if (_FigureDetailGuiController == null)
                {
                    _FigureDetailGuiController =  (FigureDetailGuiController)Container.CreateInstance(typeof(FigureDetailGuiController));;
                }
                return _FigureDetailGuiController;
            }
            set
            {
                _FigureDetailGuiController  = value;
            }
        
        }
        
        /// <summary>
        /// Call when loading this subsystem.
        /// </summary>
        /// <InheritedMembers>
        /// 
        ///             Example:
        ///             
        ///             //To Register a controller
        ///             container.RegisterController&lt;FigureController&gt;();                     
        ///                         
        ///                         
        ///             // To Register an item view model
        ///             container.RegisterViewModelManager&lt;ItemViewModel, ItemViewModelManager&gt;();
        ///             
        ///                         
        ///             // To Register something to be injected by criteria
        ///             container.RegisterFactory&lt;IEnumerable&lt;ItemViewModel&gt;&gt;(GetItems); 
        ///                         
        ///             // To register something that needs to be injected as a dependency (like a property)
        ///             container.RegisterInstance&lt;ItemViewModel&gt;(_MyPropertyForThisItemItem);       
        ///                         
        ///             // To Register an interface to a concrete implementation
        ///             container.Bind&lt;IFigureService&gt;.To&lt;FigureService&gt;(); 
        ///                         
        ///             // To Register an interface to a concrete implementation with an instance
        ///             container.Bind&lt;IFigureService&gt;.To&lt;FigureService&gt;().WithInstance(new FigureService());                       
        ///</InheritedMembers>
        public override void Load()
        {
            // Declare ViewModelManagers Here

            

            
            
            Container.RegisterViewModelManager<KnapsacksViewModel>(new ViewModelManager<KnapsacksViewModel>()); 
            // Reading this.KnapsacksController here creates the controller if it was not injected,
            // and the container then holds that same instance.
            Container.RegisterController<KnapsacksController>(this.KnapsacksController);
            
            
            
            
            
            // Each pair registers a new ViewModelManager for the view model type and then the
            // controller for it, keeping manager and controller side by side.
            Container.RegisterViewModelManager<FigureSetMealItemViewModel>(new ViewModelManager<FigureSetMealItemViewModel>()); 
            Container.RegisterController<FigureSetMealItemController>(this.FigureSetMealItemController);
            
            
            
            
            
            // The SetMealShowFigureItem pair follows the same manager-then-controller order.
            Container.RegisterViewModelManager<SetMealShowFigureItemViewModel>(new ViewModelManager<SetMealShowFigureItemViewModel>()); 
            Container.RegisterController<SetMealShowFigureItemController>(this.SetMealShowFigureItemController);
            
            
            
            
            
            // The PathKnapsacks pair gets its own manager and controller, independent of the
            // Knapsacks pair.
            Container.RegisterViewModelManager<PathKnapsacksViewModel>(new ViewModelManager<PathKnapsacksViewModel>()); 
            Container.RegisterController<PathKnapsacksController>(this.PathKnapsacksController);
            
            
            
            
            
            // The FigureSetMeal pair, registered in the same order as the others.
            Container.RegisterViewModelManager<FigureSetMealViewModel>(new ViewModelManager<FigureSetMealViewModel>()); 
            Container.RegisterController<FigureSetMealController>(this.FigureSetMealController);
            
            
            
            
            
            // The SetMealShow pair, registered in the same order as the others.
            Container.RegisterViewModelManager<SetMealShowViewModel>(new ViewModelManager<SetMealShowViewModel>()); 
            Container.RegisterController<SetMealShowController>(this.SetMealShowController);
            
            
            
            
            
            // Registers the manager for FigureItemViewModel, the type defined with its base class
            // above, and then its controller.
            Container.RegisterViewModelManager<FigureItemViewModel>(new ViewModelManager<FigureItemViewModel>()); 
            Container.RegisterController<FigureItemController>(this.FigureItemController);
            
            
            
            
            
            // Last pair: the manager for FigureDetailGuiViewModel and then its controller; the
            // order of pairs follows the order of the lazy properties above.
            Container.RegisterViewModelManager<FigureDetailGuiViewModel>(new ViewModelManager<FigureDetailGuiViewModel>()); 
            Container.RegisterController<FigureDetailGuiController>(this.FigureDetailGuiController);
            
        }
    }
}
