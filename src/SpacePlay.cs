using UnityEngine;

public class SpacePlay : MonoBehaviour
{
	public SpacePlay ()
	{
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Space))
		{
			// The Space key loads the scene by name. The name must match a scene added to the
			// build.
			Application.LoadLevel("Teste_tile");
		}
	}
}
