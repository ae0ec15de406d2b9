/*
 * Character whose interaction opens the priest's starter dialog, PriestDialog01.
 */
using System;
using UnityEngine;

public class Priest : NPC
{
	public override Type StarterDialog
	{
		get
		{
			return typeof(PriestDialog01);
		}
	}
}
