/*
 * Character whose interaction opens the friend's starter dialog, FriendDialog01.
 */
using System;
using UnityEngine;
public class Friend : NPC
{
	public override Type StarterDialog
	{
		get
		{
			return typeof(FriendDialog01);
		}
	}
}
