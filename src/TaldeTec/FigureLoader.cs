using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine.EventSystems; 
using UnityEngine;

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
    public class FigureLoader : FigureLoaderBase
    {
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
        ///             // To Register something to be injected by criteria
        ///             container.RegisterFactory&lt;IEnumerable&lt;ItemViewModel&gt;&gt;(GetItems); 
        ///             
        ///                         
        ///             // To register something that needs to be injected as a dependency (like a property)
        ///             container.RegisterInstance&lt;ItemViewModel&gt;(ItemViewModel);       
        ///                         
        ///             // To register an interface  to a concrete implementation
        ///             container.Bind&lt;IFigureService&gt;.To&lt;FigureService&gt;(); 
        ///                         
        ///             // To register an interface to a concrete implementation with an instance
        ///             container.Bind&lt;IFigureService&gt;.To&lt;FigureService&gt;().WithInstance(new FigureService());                       
        ///</InheritedMembers>
        public override void Load()
        {
            // Here you can manually declare any bindings or other loader specific
            // container declarations that you like.  Do this after the base.Load() call
            // to override any declarations uFrame auto-generates for you.
            base.Load();
            
			// Register Services here
        	Container.RegisterService(new FigureService() as global::uFrame.Kernel.ISystemService);
        	
        }
    }
}
