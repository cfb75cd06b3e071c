/*
 * Three uFrame controllers, for EmailAward, Email and EmailItem view models, that follow one
 * identical pattern. Each receives a view-model manager injected under a string key and creates
 * view models through the base Create, using a fresh GUID string as the identifier. CreateEmpty
 * builds a blank instance bound to the controller's event aggregator. Initialize adds each view
 * model to the manager, and disposal removes it again. Because Initialize casts the incoming view
 * model to the controller's own type, passing any other type throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace TaldeTec
{
    public class EmailAwardControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<EmailAwardViewModel> _EmailAwardViewModelManager;
        
        public EmailAwardControllerBase()
        {
        }
	
		/// <summary>
		/// The string key selects which registered manager the container injects. Until injection
		/// happens, the backing field is null.
		/// </summary>
		[Inject("EmailAward")]
		public uFrame.MVVM.ViewModels.IViewModelManager<EmailAwardViewModel> EmailAwardViewModelManager
		{
			get
			{
				return _EmailAwardViewModelManager;
			}
			set
			{
				_EmailAwardViewModelManager = value;
			}
		}
		
		public IEnumerable<EmailAwardViewModel> EmailAwardViewModels
		{
			get
			{
				// Reading this before the manager is injected throws NullReferenceException,
				// because the getter dereferences the property directly.
				return EmailAwardViewModelManager.ViewModels;
			}
		}
		
		public override void Setup()
		{
			base.Setup();
		}

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            
            // Base initialization runs first, then the cast; a view model of any other type fails
            // here with InvalidCastException.
            InitializeEmailAward(((EmailAwardViewModel)(viewModel)));
        }
        
        public virtual EmailAwardViewModel CreateEmailAward()
		{
			// A new GUID string is passed to the base Create as the identifier, so identifiers
			// produced here do not repeat in practice.
			return ((EmailAwardViewModel)(this.Create(Guid.NewGuid().ToString())));
		}


        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            
            // The blank instance shares this controller's EventAggregator.
            return	new EmailAwardViewModel(this.EventAggregator);
        }



        
        public virtual void InitializeEmailAward(EmailAwardViewModel viewModel)
		{
			// Adding the view model to the manager is what makes it appear in
			// EmailAwardViewModels. Overrides, such as the one in EmailAwardController, must call
			// this base method to keep that behavior.
			EmailAwardViewModelManager.Add(viewModel);
			
		}
		
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal mirrors the Add in InitializeEmailAward, so disposed view models drop out of
            // the manager.
            this.EmailAwardViewModelManager.Remove(viewModel);
        }
    }
    
    public class EmailControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<EmailViewModel> _EmailViewModelManager;
        
        public EmailControllerBase()
        {
        }
	
		/// <summary>
		/// Same pattern as the EmailAward controller, keyed "Email" and typed to EmailViewModel.
		/// </summary>
		[Inject("Email")]
		public uFrame.MVVM.ViewModels.IViewModelManager<EmailViewModel> EmailViewModelManager
		{
			get
			{
				return _EmailViewModelManager;
			}
			set
			{
				_EmailViewModelManager = value;
			}
		}
		
		public IEnumerable<EmailViewModel> EmailViewModels
		{
			get
			{
				return EmailViewModelManager.ViewModels;
			}
		}
		
		public override void Setup()
		{
			base.Setup();
		}

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            
            InitializeEmail(((EmailViewModel)(viewModel)));
        }
        
        public virtual EmailViewModel CreateEmail()
		{
			return ((EmailViewModel)(this.Create(Guid.NewGuid().ToString())));
		}


        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            
            return	new EmailViewModel(this.EventAggregator);
        }



        
        public virtual void InitializeEmail(EmailViewModel viewModel)
		{
			// An override that skips this base call leaves the view model out of EmailViewModels
			// and the manager.
			EmailViewModelManager.Add(viewModel);
			
		}
		
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.EmailViewModelManager.Remove(viewModel);
        }
    }
    
    public class EmailItemControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<EmailItemViewModel> _EmailItemViewModelManager;
        
        public EmailItemControllerBase()
        {
        }
	
		/// <summary>
		/// Same pattern again, keyed "EmailItem" and typed to EmailItemViewModel.
		/// </summary>
		[Inject("EmailItem")]
		public uFrame.MVVM.ViewModels.IViewModelManager<EmailItemViewModel> EmailItemViewModelManager
		{
			get
			{
				return _EmailItemViewModelManager;
			}
			set
			{
				_EmailItemViewModelManager = value;
			}
		}
		
		public IEnumerable<EmailItemViewModel> EmailItemViewModels
		{
			get
			{
				return EmailItemViewModelManager.ViewModels;
			}
		}
		
		public override void Setup()
		{
			base.Setup();
		}

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            
            InitializeEmailItem(((EmailItemViewModel)(viewModel)));
        }
        
        public virtual EmailItemViewModel CreateEmailItem()
		{
			return ((EmailItemViewModel)(this.Create(Guid.NewGuid().ToString())));
		}


        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            
            return	new EmailItemViewModel(this.EventAggregator);
        }



        
        public virtual void InitializeEmailItem(EmailItemViewModel viewModel)
		{
			EmailItemViewModelManager.Add(viewModel);
			
		}
		
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Base disposal runs before removal from the manager, in the same order as the other
            // two controllers.
            this.EmailItemViewModelManager.Remove(viewModel);
        }
    }
}
