/*
 * Character whose interaction opens the police starter dialog, PoliceDialog01.
 */
using UnityEngine;
using System;
public class Police : NPC
{
	public override Type StarterDialog
	{
		get
		{
			return typeof(PoliceDialog01);
		}
	}
}
