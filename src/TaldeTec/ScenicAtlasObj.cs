/*
 * Adds nothing to ScenicAtlasObjBase; every behavior is inherited from that class.
 */
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using FensaBex.TaldeTec.View;
using FensaBex.Common;

namespace TaldeTec
{
	public class ScenicAtlasObj : ScenicAtlasObjBase
	{
	}
	
}
