/*
 * Character whose interaction opens the lover's starter dialog, LoverDialog01.
 */
using System;
using UnityEngine;
public class Lover : NPC
{
	public override Type StarterDialog
	{
		get
		{
			return typeof(LoverDialog01);
		}
	}
}
