/*
 * Base for objects the character can reach: Beacon stays hidden until in range, and interacting
 * opens StarterDialog in NextOk mode.
 */
using System;
using UnityEngine;

public abstract class Interactable : MonoBehaviour
{
	public abstract Type StarterDialog{get;}
	public GameObject Beacon;

	private void Awake()
	{
		Beacon.SetActive(false);
	}

	public void SetCharacterRange(bool value)
	{
		Beacon.SetActive(value);
	}

	public void Interact()
	{
		DialogCaller.Instance.Call(StarterDialog, Enums.eDialogModes.NextOk);
	}
	
}
