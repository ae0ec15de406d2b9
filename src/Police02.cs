/*
 * Character whose interaction opens the newsman's starter dialog, NewsmanDialog01.
 */
using UnityEngine;
using System;
public class Police02 : NPC
{
	public override Type StarterDialog
	{
		get
		{
			return typeof(NewsmanDialog01);
		}
	}
}
