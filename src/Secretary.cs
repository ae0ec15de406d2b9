/*
 * Character whose interaction opens the secretary's starter dialog, SecretaryDialog01.
 */
using System;
using UnityEngine;
public class Secretary : NPC
{
	public override Type StarterDialog
	{
		get
		{
			return typeof(SecretaryDialog01);
		}
	}
}
