/*
 * Adds no members to AllTravelHotelObjBase, so it behaves exactly as that view component does.
 */
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;

namespace TaldeTec
{
	public class AllTravelHotelObj : AllTravelHotelObjBase
	{

        
	}
	
}
