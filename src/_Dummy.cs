/*
 * MonoBehaviour whose Start and Update hooks are empty, so attaching it adds no behaviour.
 */
using UnityEngine;

public class _Dummy : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
}
