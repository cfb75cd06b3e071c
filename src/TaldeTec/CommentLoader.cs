/*
 * Loader subclass whose Load only runs the base registration of the comment managers and
 * controllers.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.IOC;

namespace TaldeTec
{
	public class CommentLoader : CommentLoaderBase
	{
		
				public override void Load()
				{
						base.Load();
				}
	}
}
