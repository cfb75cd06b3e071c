/*
 * Keeps one serve's six observable P properties. Each is created in Bind and wrapped by a plain
 * getter and setter that read or write its Value. Read and Write persist only the five string
 * properties, keyed by their names, so deserializing leaves ServePicture untouched. FillProperties
 * lists all six.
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
    /// One serve: its name, introduction, counts of views, likes and comments, and its picture. The
    /// property objects, collections and signals are null until Bind runs.
    /// </summary>
    public class ServeItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// These backing fields are null until Bind runs, and each Bind call replaces them with new
        /// P objects.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _NameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _IntroProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _BrowseProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _LoveProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _CommentProperty;
        
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _ServePictureProperty;
        
        public ServeItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// The setter replaces the P object itself, not its value. Name then reads and writes
        /// through the replacement, while a binding made earlier still holds the object it was
        /// given.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> NameProperty
        {
            get
            {
                return this._NameProperty;
            }
            set
            {
                this._NameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> IntroProperty
        {
            get
            {
                return this._IntroProperty;
            }
            set
            {
                this._IntroProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> BrowseProperty
        {
            get
            {
                return this._BrowseProperty;
            }
            set
            {
                this._BrowseProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> LoveProperty
        {
            get
            {
                return this._LoveProperty;
            }
            set
            {
                this._LoveProperty = value;
            }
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
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> ServePictureProperty
        {
            get
            {
                return this._ServePictureProperty;
            }
            set
            {
                this._ServePictureProperty = value;
            }
        }
        
        /// <summary>
        /// Reading or writing this before Bind throws NullReferenceException because NameProperty
        /// is still null. Intro, Browse, Love, Comment and ServePicture behave the same way.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return this.NameProperty.Value;
            }
            set
            {
                this.NameProperty.Value = value;
            }
        }
        
        public virtual string Intro
        {
            get
            {
                return this.IntroProperty.Value;
            }
            set
            {
                this.IntroProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The value is stored as a plain string, so any number formatting or parsing is left to
        /// the caller.
        /// </summary>
        public virtual string Browse
        {
            get
            {
                return this.BrowseProperty.Value;
            }
            set
            {
                this.BrowseProperty.Value = value;
            }
        }
        
        public virtual string Love
        {
            get
            {
                return this.LoveProperty.Value;
            }
            set
            {
                this.LoveProperty.Value = value;
            }
        }
        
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
        
        public virtual UnityEngine.Texture2D ServePicture
        {
            get
            {
                return this.ServePictureProperty.Value;
            }
            set
            {
                this.ServePictureProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Each P gets a name, and Read and Write use the same names as keys for the string
            // properties.
            this._NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
            this._IntroProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Intro");
            this._BrowseProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Browse");
            this._LoveProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Love");
            this._CommentProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Comment");
            // Calling Bind again swaps in new P objects, and nothing subscribed to the old ones is
            // moved to the new ones.
            this._ServePictureProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "ServePicture");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // The setters go through the P objects, so Bind must run before Read. These keys match
            // the ones Write uses.
            this.Name = stream.DeserializeString("Name");
            this.Intro = stream.DeserializeString("Intro");
            this.Browse = stream.DeserializeString("Browse");
            this.Love = stream.DeserializeString("Love");
            this.Comment = stream.DeserializeString("Comment");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            // ServePicture is not written, and Read never sets it, so a Write and Read round trip
            // does not restore the picture.
            stream.SerializeString("Name", this.Name);
            stream.SerializeString("Intro", this.Intro);
            stream.SerializeString("Browse", this.Browse);
            stream.SerializeString("Love", this.Love);
            stream.SerializeString("Comment", this.Comment);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IntroProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._BrowseProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._LoveProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._CommentProperty, false, false, false, false));
            // ServePicture is listed the same way as the string properties, even though Read and
            // Write leave it out.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ServePictureProperty, false, false, false, false));
        }
    }
}
