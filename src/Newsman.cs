/*
 * Character whose interaction opens the newsman's starter dialog, NewsmanDialog01.
 */
using System;
using UnityEngine;
public class Newsman : NPC
{
	public override Type StarterDialog
	{
		get
		{
			return typeof(NewsmanDialog01);
		}
	}
}
