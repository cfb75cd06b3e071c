/*
 * Keeps a comment string and an integer place id as observable properties, plus four command
 * signals that take no argument. After construction, Bind must create all six objects; until then
 * every accessor, Execute method and Read throws, because each one dereferences them. An Execute
 * method wraps a new command object and pushes it through the matching signal to its subscribers.
 * Read and Write carry only the comment and the place id, since the signals hold no state to save.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using UniRx;
    
    /// <summary>
    /// The comment being written for a place, and the place's buttons. The property objects,
    /// collections and signals are null until Bind runs.
    /// </summary>
    public class PlaceCommentsInfoViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Backing object for Comment; no length or content limit is applied in this class, so any
        /// string is stored and saved as given.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _CommentProperty;
        
        /// <summary>
        /// Backing object for PlaceId; Read fills it with DeserializeInt, so the saved value must
        /// have been written as an int.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _PlaceIdProperty;
        
        private uFrame.MVVM.ViewModels.Signal<LikeBtnCommand> _LikeBtn;
        
        /// <summary>
        /// Raised by ExecutePlaceIdChange; the command is built with nothing set, so the id itself
        /// is only held in PlaceId.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<PlaceIdChangeCommand> _PlaceIdChange;
        
        private uFrame.MVVM.ViewModels.Signal<CommandsCommand> _Commands;
        
        private uFrame.MVVM.ViewModels.Signal<PosBtnCommand> _PosBtn;
        
        public PlaceCommentsInfoViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> CommentProperty
        {
            get
            {
                return this._CommentProperty;
            }
            set
            {
                this._CommentProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> PlaceIdProperty
        {
            get
            {
                return this._PlaceIdProperty;
            }
            set
            {
                this._PlaceIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<LikeBtnCommand> LikeBtn
        {
            get
            {
                return this._LikeBtn;
            }
            set
            {
                this._LikeBtn = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<PlaceIdChangeCommand> PlaceIdChange
        {
            get
            {
                return this._PlaceIdChange;
            }
            set
            {
                this._PlaceIdChange = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<CommandsCommand> Commands
        {
            get
            {
                return this._Commands;
            }
            set
            {
                this._Commands = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<PosBtnCommand> PosBtn
        {
            get
            {
                return this._PosBtn;
            }
            set
            {
                this._PosBtn = value;
            }
        }
        
        /// <summary>
        /// Before Bind, CommentProperty is null and both get and set throw a
        /// NullReferenceException.
        /// </summary>
        public virtual string Comment
        {
            get
            {
                return this.CommentProperty.Value;
            }
            set
            {
                this.CommentProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Throws before Bind for the same reason as Comment.
        /// </summary>
        public virtual int PlaceId
        {
            get
            {
                return this.PlaceIdProperty.Value;
            }
            set
            {
                this.PlaceIdProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The four signals go through their virtual setters, while the two properties below
            // are written straight to their fields, so an overriding setter sees only the signals.
            this.LikeBtn = new uFrame.MVVM.ViewModels.Signal<LikeBtnCommand>(this);
            this.PlaceIdChange = new uFrame.MVVM.ViewModels.Signal<PlaceIdChangeCommand>(this);
            this.Commands = new uFrame.MVVM.ViewModels.Signal<CommandsCommand>(this);
            this.PosBtn = new uFrame.MVVM.ViewModels.Signal<PosBtnCommand>(this);
            // The names given here are the same strings Read and Write use as keys; a second Bind
            // builds new objects and drops earlier values.
            this._CommentProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Comment");
            this._PlaceIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "PlaceId");
        }
        
        public virtual void ExecuteLikeBtn()
        {
            // Each press sends a separate new command, so two calls reach subscribers twice;
            // throws before Bind because the signal is still null.
            this.LikeBtn.OnNext(new LikeBtnCommand());
        }
        
        public virtual void ExecutePlaceIdChange()
        {
            // Sends a command with nothing set; subscribers that need the new id read PlaceId.
            this.PlaceIdChange.OnNext(new PlaceIdChangeCommand());
        }
        
        public virtual void ExecuteCommands()
        {
            this.Commands.OnNext(new CommandsCommand());
        }
        
        public virtual void ExecutePosBtn()
        {
            this.PosBtn.OnNext(new PosBtnCommand());
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Goes through the Comment setter, so Bind must have run before Read.
            this.Comment = stream.DeserializeString("Comment");
            // The key and the int type both mirror the SerializeInt call in Write; changing only
            // one side breaks round trips.
            this.PlaceId = stream.DeserializeInt("PlaceId");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Comment", this.Comment);
            stream.SerializeInt("PlaceId", this.PlaceId);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Commands are listed in the order LikeBtn, PlaceIdChange, Commands, PosBtn, each
            // reported under the name of its property and marked as taking no argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LikeBtn", this.LikeBtn) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("PlaceIdChange", this.PlaceIdChange) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Commands", this.Commands) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("PosBtn", this.PosBtn) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Adds the property objects themselves; this method reads the fields at the moment it
            // runs, so it should run after Bind.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._CommentProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PlaceIdProperty, false, false, false, false));
        }
    }
}
