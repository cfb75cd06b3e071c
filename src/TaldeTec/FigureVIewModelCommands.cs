/*
 * Defines command objects sent through view model signals; most carry one int Argument stored in a
 * private field and passed in when the command is created.
 */
using UniRx;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	/// <summary>
	/// Carries one int Argument, set when the command is built and read by its handler.
	/// </summary>
	public class RefreshSetMealCommand : ViewModelCommand
	{
		private int _Argument;
		
		public int Argument 
		{ 
		    get
		    {
		        return _Argument;
		    }
		    set
		    {
		        _Argument = value;
		    }
		}
	}
	/// <summary>
	/// Has no members, so the command carries no data beyond its type.
	/// </summary>
	public class GetFiguresCommand : ViewModelCommand
	{	}
	public class GetKnapsacksCommand : ViewModelCommand
	{
		private int _Argument;
		
		public int Argument 
		{ 
		    get
		    {
		        return _Argument;
		    }
		    set
		    {
		        _Argument = value;
		    }
		}
	}
	public class PathFigureCheckCommand : ViewModelCommand
	{
		private int _Argument;
		
		public int Argument 
		{ 
		    get
		    {
		        return _Argument;
		    }
		    set
		    {
		        _Argument = value;
		    }
		}
	}
	/// <summary>
	/// Built by FigureDetailGuiViewModelBase.ExecuteRefreshFigureDetail, which copies its int into
	/// Argument.
	/// </summary>
	public class RefreshFigureDetailCommand : ViewModelCommand
	{
		private int _Argument;
		
		public int Argument 
		{ 
		    get
		    {
		        return _Argument;
		    }
		    set
		    {
		        _Argument = value;
		    }
		}
	}
	public class FigureCheckCommand : ViewModelCommand
	{
		private int _Argument;
		
		public int Argument 
		{ 
		    get
		    {
		        return _Argument;
		    }
		    set
		    {
		        _Argument = value;
		    }
		}
	}
	public class RefreshSetMealShowCommand : ViewModelCommand
	{
		private int _Argument;
		
		public int Argument 
		{ 
		    get
		    {
		        return _Argument;
		    }
		    set
		    {
		        _Argument = value;
		    }
		}
	}
	public class ChangeFiguresCommand : ViewModelCommand
	{
		private int _Argument;
		
		public int Argument 
		{ 
		    get
		    {
		        return _Argument;
		    }
		    set
		    {
		        _Argument = value;
		    }
		}
	}
	/// <summary>
	/// Plain class with no members and no base type, unlike the other commands here.
	/// </summary>
	public class GetFigureCommand
	{}
}
