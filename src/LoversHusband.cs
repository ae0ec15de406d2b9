/*
 * Character whose interaction opens the husband's starter dialog, LoversHusbandDialog01.
 */
using System;
using UnityEngine;
public class LoversHusband : NPC
{
	public override Type StarterDialog
	{
		get
		{
			return typeof(LoversHusbandDialog01);
		}
	}
}
