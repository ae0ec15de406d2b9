/*
 * Character whose interaction opens the wife's starter dialog, WifeDialog01.
 */
using System;
using UnityEngine;
public class Wife : NPC
{
	public override Type StarterDialog
	{
		get
		{
			return typeof(WifeDialog01);
		}
	}
}
