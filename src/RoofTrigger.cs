/*
 * Entering sets every Roof object active or inactive per the subclass's RoofVisible, playing a
 * door sound only when showing.
 */
using UnityEngine;

public abstract class RoofTrigger : MonoBehaviour
{
	public GameObject[] Roof;
	protected abstract bool RoofVisible{get;}

	public void OnTriggerAreaEntered()
	{
		if(RoofVisible)
		{
			SoundEffectsPlayer.Instance.Play ("sfxporta");
		}
		Roof.ForEach(roof => roof.SetActive(RoofVisible));
	}
}
