/*
 * Writes comma-separated service names into the Texts slots in order.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using System.Linq;
using UnityEngine.UI;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
	public class HotelServiceObj : HotelServiceObjBase
	{
		public Text[] Texts;

		public void SetServices(string n)
		{
           var services= n.Split(',').ToList();
		   // Names beyond the number of Texts are dropped, and unused or null slots keep their
		   // text.
		   for(int i=0; i<services.Count && i<Texts.Length;i++)
		   {
				if(Texts[i]!=null)
				{
					Texts[i].text=services[i];
				}
		   }
		}
	}
	
}
