/*
 * Registers the quiz module with the dependency container. Load adds a fresh view-model manager
 * for quiz view models and one for answer-item view models, each followed by its controller.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;

namespace TaldeTec
{
    public class PlaceQuestionLoaderBase : SystemLoader
    {
        private PlaceQuestionController _PlaceQuestionController;

        private AnswerItemController _AnswerItemController;

        public PlaceQuestionLoaderBase()
        {
        }

        [Inject]
        public virtual PlaceQuestionController PlaceQuestionController
        {
            get
            {
                // If injection left the field empty, the getter creates the controller through the
                // container once and caches it, so every later read returns the same instance.
                if (_PlaceQuestionController == null)
                {
                    _PlaceQuestionController = Container.CreateInstance(typeof(PlaceQuestionController), null) as PlaceQuestionController;
                }
                return this._PlaceQuestionController;
            }
            set
            {
                _PlaceQuestionController = value;
            }
        }

        [Inject]
        public virtual AnswerItemController AnswerItemController
        {
            get
            {
                if (_AnswerItemController == null)
                {
                    _AnswerItemController = Container.CreateInstance(typeof(AnswerItemController), null) as AnswerItemController;
                }
                return this._AnswerItemController;
            }
            set
            {
                _AnswerItemController = value;
            }
        }

        public override void Load()
        {
            // Reading the controller properties here triggers their lazy creation, and each
            // manager is registered just before its controller.
            Container.RegisterViewModelManager<PlaceQuestionViewModel>( new ViewModelManager<PlaceQuestionViewModel>());
            Container.RegisterController(this.PlaceQuestionController);
            Container.RegisterViewModelManager<AnswerItemViewModel>( new ViewModelManager<AnswerItemViewModel>());
            Container.RegisterController(this.AnswerItemController);
        }
    }
}
