/*
 * Holds the ExploreEventMain state as three observable properties, FreshView, RouteId and
 * ExploreId, plus the RefreshEvent command signal. Bind creates the signal and the three P<T>
 * holders; the plain accessors read and write each holder's Value. Read and Write move the three
 * values through a serializer stream under fixed keys, and FillCommands and FillProperties list
 * the same members for the view model inspector.
 */
using System.Collections.Generic;
using System.Linq;
using TaldeTec;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class ExploreEventMainViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        /// <summary>
        /// These holders stay null until Bind creates them; the Property accessors expose them so
        /// views can bind to their changes.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _FreshViewProperty;
        private uFrame.MVVM.ViewModels.P<int> _RouteIdProperty;
        private uFrame.MVVM.ViewModels.P<int> _ExploreIdProperty;
        private uFrame.MVVM.ViewModels.Signal<TaldeTec.RefreshEventCommand> _RefreshEvent;
        public ExploreEventMainViewModelBase(uFrame.Kernel.IEventAggregator aggregator) :
                base(aggregator)
        {
        }
        /// <summary>
        /// The setter swaps the whole holder object; FreshView below reads and writes the Value of
        /// whichever holder is current.
        /// </summary>
        public virtual P<string> FreshViewProperty
        {
            get
            {
                return _FreshViewProperty;
            }
            set
            {
                _FreshViewProperty = value;
            }
        }

        public virtual P<int> RouteIdProperty
        {
            get
            {
                return _RouteIdProperty;
            }
            set
            {
                _RouteIdProperty = value;
            }
        }

        public virtual P<int> ExploreIdProperty
        {
            get
            {
                return _ExploreIdProperty;
            }
            set
            {
                _ExploreIdProperty = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of _FreshView for the view model.
        /// </summary>
        public virtual string FreshView
        {
            get
            {
                // Goes through FreshViewProperty, so reading or writing FreshView, RouteId or
                // ExploreId before Bind dereferences a null holder and throws.
                return FreshViewProperty.Value;
            }
            set
            {
                FreshViewProperty.Value = value;
            }
        }

        public virtual int RouteId
        {
            get
            {
                return RouteIdProperty.Value;
            }
            set
            {
                RouteIdProperty.Value = value;
            }
        }

        public virtual int ExploreId
        {
            get
            {
                return ExploreIdProperty.Value;
            }
            set
            {
                ExploreIdProperty.Value = value;
            }
        }

        public virtual Signal<RefreshEventCommand> RefreshEvent
        {
            get
            {
                return _RefreshEvent;
            }
            set
            {
                _RefreshEvent = value;
            }
        }

        /// <summary>
        /// Creates the command signal and the properties of this view model.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // The signal is assigned through the virtual RefreshEvent setter while the three
            // holders go straight into their fields, so an overriding property setter sees only
            // the signal. The names given to P<T> match the keys used in Read and Write.
            this.RefreshEvent = new Signal<RefreshEventCommand>(this);
            this._FreshViewProperty = new uFrame.MVVM.ViewModels.P<string>(this, "FreshView");
            this._RouteIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "RouteId");
            this._ExploreIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ExploreId");
        }

        /// <summary>
        /// Executes the command <see cref="RefreshEvent"/> with a new <see cref="RefreshEventCommand"/>.
        /// </summary>
        public virtual void ExecuteRefreshEvent()
        {
            // Sends a command without setting Sender here, unlike the view's ExecuteRefreshEvent,
            // which sets Sender to the view model.
            this.RefreshEvent.OnNext(new RefreshEventCommand());
        }

        /// <summary>
        /// Deserializes the view model instance from the provided stream.
        /// </summary>
        /// <param name="stream">Source stream.</param>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            // Base state is read first, then the three values under the same keys Write uses;
            // renaming a key must be done in both methods.
            base.Read(stream);
            this.FreshView = stream.DeserializeString("FreshView");
            this.RouteId = stream.DeserializeInt("RouteId");
            this.ExploreId = stream.DeserializeInt("ExploreId");
        }

        /// <summary>
        /// Serializes the view model instance to the provided stream.
        /// </summary>
        /// <param name="stream">Target stream.</param>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("FreshView", this.FreshView);
            stream.SerializeInt("RouteId", this.RouteId);
            stream.SerializeInt("ExploreId", this.ExploreId);
        }

        /// <summary>
        /// Populates a list of ViewModelCommandInfo items used for the ViewModel inspector.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType void marks RefreshEvent as taking no argument, matching
            // RefreshEventCommand, which adds no fields.
            list.Add(new ViewModelCommandInfo("RefreshEvent", RefreshEvent)
            { ParameterType = typeof(void) });
        }

        /// <summary>
        /// Populates a list of ViewModelPropertyInfo items used for the ViewModel inspector.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Uses the backing fields directly, so the entries are the holders Bind created.
            list.Add(new ViewModelPropertyInfo(_FreshViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RouteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
        }
    }
}
