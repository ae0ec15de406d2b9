/*
 * Character whose interaction opens the driver's starter dialog, DriverDialog01.
 */
using System;
using UnityEngine;
public class Driver : NPC
{
	public override Type StarterDialog
	{
		get
		{
			return typeof(DriverDialog01);
		}
	}
}
