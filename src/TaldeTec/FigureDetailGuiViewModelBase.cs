/*
 * Holds the figure detail screen's state as reactive P<T> properties, eleven strings plus the two
 * ints FigureId and FigureType, together with one command signal, RefreshFigureDetail. Bind
 * creates every backing P<T> and the signal, and each plain wrapper property reads or writes
 * .Value on them, so the wrappers, Read and Write only work once Bind has run. Read and Write
 * persist each value under a key equal to its property name. FillProperties and FillCommands hand
 * the same P<T> objects and the signal to the ViewModel base. ExecuteRefreshFigureDetail turns an
 * int into a RefreshFigureDetailCommand published on the signal.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UniRx;
namespace TaldeTec
{    
	/// <summary>
	/// View model holding the state of the figure detail screen
	/// </summary>
	public class FigureDetailGuiViewModelBase : ViewModel
	{
		/// <summary>
		/// Like every backing field here, this stays null until Bind assigns it, so touching
		/// ShareImage before Bind throws a NullReferenceException.
		/// </summary>
		private P<string> _ShareImageProperty;
		private P<string> _FigureLabelProperty;
		
		public FigureDetailGuiViewModelBase(IEventAggregator aggregator) : base(aggregator)
		{
		}
		
		/// <summary>
		/// The plain value goes through FigureLabelProperty rather than the field, so a subclass
		/// overriding that virtual property changes where this reads and writes.
		/// </summary>
		public virtual string FigureLabel
		{
			get { return FigureLabelProperty.Value; }
			set { FigureLabelProperty.Value = value; }
		}
		
		/// <summary>
		/// The setter swaps the whole P&lt;string&gt;, but Bind, FillProperties and
		/// ShareImage-style wrappers read the private field or this property, so a replacement set
		/// before Bind is overwritten when Bind runs.
		/// </summary>
		public virtual P<string> FigureLabelProperty
		{
			get { return _FigureLabelProperty; }
			set { _FigureLabelProperty = value; }
		}
		
		private P<string> _IntroOriginProperty;
		public virtual string IntroOrigin
		{
			get { return IntroOriginProperty.Value; }
			set { IntroOriginProperty.Value = value; }
		}
		
		public virtual P<string> IntroOriginProperty
		{
			get { return _IntroOriginProperty; }
			set { _IntroOriginProperty = value; }
		}
		
		private P<string> _ImagesProperty;
		public virtual string Images
		{
			get { return ImagesProperty.Value; }
			set { ImagesProperty.Value = value; }
		}
		
		public virtual P<string> ImagesProperty
		{
			get { return _ImagesProperty; }
			set { _ImagesProperty = value; }
		}
		
		
		public virtual P<string> ShareImageProperty
		{
			get { return _ShareImageProperty; }
			set { _ShareImageProperty = value; }
		}
		
		public virtual string ShareImage
		{
			get { return ShareImageProperty.Value; }
			set { ShareImageProperty.Value = value; }
		}
		
		private P<string> _NameProperty;
		public virtual string Name
		{
			get { return NameProperty.Value; }
			set { NameProperty.Value = value; }
		}
		
		public virtual P<string> NameProperty
		{
			get { return _NameProperty; }
			set { _NameProperty = value; }
		}
		private P<string> _InfoNameProperty;
		public virtual string InfoName
		{
			get { return InfoNameProperty.Value; }
			set { InfoNameProperty.Value = value; }
		}
		
		public virtual P<string> InfoNameProperty
		{
			get { return _InfoNameProperty; }
			set { _InfoNameProperty = value; }
		}
		private P<int> _FigureIdProperty;
		public virtual int FigureId
		{
			get { return FigureIdProperty.Value; }
			set { FigureIdProperty.Value = value; }
		}
		
		public virtual P<int> FigureIdProperty
		{
			get { return _FigureIdProperty; }
			set { _FigureIdProperty = value; }
		}
		private P<string> _BriefProperty;
		public virtual string Brief
		{
			get { return BriefProperty.Value; }
			set { BriefProperty.Value = value; }
		}
		
		public virtual P<string> BriefProperty
		{
			get { return _BriefProperty; }
			set { _BriefProperty = value; }
		}
		private P<string> _NullNameProperty;
		public virtual string NullName
		{
			get { return NullNameProperty.Value; }
			set { NullNameProperty.Value = value; }
		}
		
		public virtual P<string> NullNameProperty
		{
			get { return _NullNameProperty; }
			set { _NullNameProperty = value; }
		}
		private P<string> _NullBriefProperty;
		public virtual string NullBrief
		{
			get { return NullBriefProperty.Value; }
			set { NullBriefProperty.Value = value; }
		}
		
		public virtual P<string> NullBriefProperty
		{
			get { return _NullBriefProperty; }
			set { _NullBriefProperty = value; }
		}
		private P<string> _FigurePicturesProperty;
		public virtual string FigurePictures
		{
			get { return FigurePicturesProperty.Value; }
			set { FigurePicturesProperty.Value = value; }
		}
		
		public virtual P<string> FigurePicturesProperty
		{
			get { return _FigurePicturesProperty; }
			set { _FigurePicturesProperty = value; }
		}
		private P<string> _IntroduceProperty;
		public virtual string Introduce
		{
			get { return IntroduceProperty.Value; }
			set { IntroduceProperty.Value = value; }
		}
		
		public virtual P<string> IntroduceProperty
		{
			get { return _IntroduceProperty; }
			set { _IntroduceProperty = value; }
		}
		private P<int> _FigureTypeProperty;
		public virtual int FigureType
		{
			get { return FigureTypeProperty.Value; }
			set { FigureTypeProperty.Value = value; }
		}
		
		public virtual P<int> FigureTypeProperty
		{
			get { return _FigureTypeProperty; }
			set { _FigureTypeProperty = value; }
		}
		
		private Signal<RefreshFigureDetailCommand> _RefreshFigureDetail;
		
		/// <summary>
		/// The signal carries RefreshFigureDetailCommand objects; it is null until Bind creates it,
		/// so ExecuteRefreshFigureDetail called earlier fails.
		/// </summary>
		public virtual Signal<RefreshFigureDetailCommand> RefreshFigureDetail
		{
		    get { return _RefreshFigureDetail; }
		    set { _RefreshFigureDetail = value; }
		}
		
		/// <summary>
		/// Bind Commands and Properties
		/// </summary>
		public override void Bind ()
		{
			// The base Bind runs first so anything it sets up exists before this class adds its
			// own signal and properties.
			base.Bind ();
    		// Passing this ties the signal to this view model as its owner.
    		RefreshFigureDetail = new Signal<RefreshFigureDetailCommand>(this);
		
			// The string given to each P<T> matches the C# property name and the key used in Read
			// and Write, so renaming one means renaming all three.
			_ShareImageProperty = new P<string>(this, "ShareImage");
			_FigureLabelProperty = new P<string>(this, "FigureLabel");
			
			_IntroOriginProperty = new P<string>(this, "IntroOrigin");
			
			_ImagesProperty = new P<string>(this, "Images");
			
			_NameProperty = new P<string>(this, "Name");
			
			_InfoNameProperty = new P<string>(this, "InfoName");
			
			// FigureId and FigureType are the only int properties; their keys go through
			// DeserializeInt and SerializeInt instead of the string calls.
			_FigureIdProperty = new P<int>(this, "FigureId");
			
			_BriefProperty = new P<string>(this, "Brief");
			
			_NullNameProperty = new P<string>(this, "NullName");
			
			_NullBriefProperty = new P<string>(this, "NullBrief");
			
			_FigurePicturesProperty = new P<string>(this, "FigurePictures");
			
			_IntroduceProperty = new P<string>(this, "Introduce");
			
			_FigureTypeProperty = new P<int>(this, "FigureType");
			
		}
		
		/// <summary>
		/// Execute Commands
		/// </summary>
    	public virtual void ExecuteRefreshFigureDetail(int argument) 
		{
			// Wraps the raw int in a new command and pushes it to the signal's subscribers; for
			// example ExecuteRefreshFigureDetail(7) publishes one command whose Argument is 7.
			RefreshFigureDetail.OnNext(new RefreshFigureDetailCommand() { 
				Argument = argument
								
			});
		}

		/// <summary>
		/// Deserialize the view model
		/// </summary>
		public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
		{
			// The base reads its own data from the stream before this class reads its fields.
			base.Read(stream);
		
			// Each value is assigned through the public setter, which writes into the P<string>
			// and so notifies its observers; this requires Bind to have run.
			ShareImage = stream.DeserializeString("ShareImage");
			FigureLabel = stream.DeserializeString("FigureLabel");
			
			IntroOrigin = stream.DeserializeString("IntroOrigin");
			
			Images = stream.DeserializeString("Images");
			
			Name = stream.DeserializeString("Name");
			
			InfoName = stream.DeserializeString("InfoName");
			
			// The key and its type must match what Write stores: FigureId is written with
			// SerializeInt, so reading it as a string would not give the stored value back.
			FigureId = stream.DeserializeInt("FigureId");
			
			Brief = stream.DeserializeString("Brief");
			
			NullName = stream.DeserializeString("NullName");
			
			NullBrief = stream.DeserializeString("NullBrief");
			
			FigurePictures = stream.DeserializeString("FigurePictures");
			
			Introduce = stream.DeserializeString("Introduce");
			
			FigureType = stream.DeserializeInt("FigureType");
			
		}
		/// <summary>
		/// Serialize the view model
		/// </summary>
		public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
		{
			// Base data is written first, mirroring Read, so both sides keep the same layering.
			base.Write(stream);
		
			// Values come from the public getters, so Write also needs Bind to have created the
			// properties.
			stream.SerializeString("ShareImage", ShareImage);
			stream.SerializeString("FigureLabel", FigureLabel);
			
			stream.SerializeString("IntroOrigin", IntroOrigin);
			
			stream.SerializeString("Images", Images);
			
			stream.SerializeString("Name", Name);
			
			stream.SerializeString("InfoName", InfoName);
			
			stream.SerializeInt("FigureId", FigureId);
			
			stream.SerializeString("Brief", Brief);
			
			stream.SerializeString("NullName", NullName);
			
			stream.SerializeString("NullBrief", NullBrief);
			
			stream.SerializeString("FigurePictures", FigurePictures);
			
			stream.SerializeString("Introduce", Introduce);
			
			stream.SerializeInt("FigureType", FigureType);
			
		}

		/// <summary>
		/// Lists this view model's commands for the framework; the base entries are added before
		/// this class's own.
		/// </summary>
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
    		// ParameterType is int because both ExecuteRefreshFigureDetail and
    		// RefreshFigureDetailCommand.Argument take an int.
    		list.Add(new ViewModelCommandInfo("RefreshFigureDetail", RefreshFigureDetail) {ParameterType = typeof (int)} );
		}

		/// <summary>
		/// Registers the thirteen P&lt;T&gt; objects, in the same order Bind creates them; called
		/// before Bind, the private fields would be null entries in the list.
		/// </summary>
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			list.Add(new ViewModelPropertyInfo(_ShareImageProperty, false, false, false,false));
			list.Add(new ViewModelPropertyInfo(_FigureLabelProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_IntroOriginProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_ImagesProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_InfoNameProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_FigureIdProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_BriefProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_NullNameProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_NullBriefProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_FigurePicturesProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_IntroduceProperty, false, false, false,false));
			
			list.Add(new ViewModelPropertyInfo(_FigureTypeProperty, false, false, false,false));
			
		}
	}
}
