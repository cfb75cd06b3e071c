/*
 * Schedules delayed or repeating actions on UniRx timers, each subscription disposed when the
 * given GameObject is destroyed.
 */
using System;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public static class Tools 
    {
	    public static void Delay(float second, Action action, GameObject objects)
	    {
		    Observable.Timer(TimeSpan.FromSeconds(second))
			    .Subscribe(_ => { action(); })
			    .AddTo(objects);
	    }

		public static void Interval(float second, Action action, GameObject objects)
		{
			// Fires repeatedly, first after one period, until that object is destroyed.
			Observable.Interval(TimeSpan.FromSeconds(second))
				.Subscribe(_ => {action();})
				.AddTo(objects);
		}
   }
}
