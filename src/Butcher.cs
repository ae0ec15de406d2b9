/*
 * Character whose interaction opens the butcher's starter dialog, ButcherDialog01.
 */
using System;
using UnityEngine;
public class Butcher : NPC
{
	public override Type StarterDialog
	{
		get
		{
			return typeof(ButcherDialog01);
		}
	}
}
