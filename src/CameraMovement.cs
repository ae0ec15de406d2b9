/*
 * Keeps the camera at the offset from the character it had at start, moving it there each frame
 * while holding x and z inside fixed bounds so no black border shows; y follows the character
 * unbounded.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
	private const float MOVEMENT_THRESHOLD = 0.01f;
	private const float MIN_DISTANCE_TO_MOVE = 0.1f;
	private const float MIN_MOVEMENT = 0.1f;
	private const float MAX_MOVEMENT = 0.5f;
	public GameObject Character;
	private Vector3 mDefaultDistanceToCharacter;
	private void Start()
	{
		// Start only runs if Character is assigned, and this offset is then reused every frame.
		mDefaultDistanceToCharacter = transform.position - Character.transform.position;
	}
	private void Update()
	{
		Vector3 cameraDistanceToCharacter = transform.position - Character.transform.position;
		// This tests the full camera-to-character distance, not the drift from the offset, so it
		// passes whenever the start offset is over 0.1 long.
		if(cameraDistanceToCharacter.magnitude > MIN_DISTANCE_TO_MOVE)
		{
			//define os limites para a câmera acompanhar o personagem, sem uma borda preta
			float xPosition = Mathf.Clamp(Character.transform.position.x + mDefaultDistanceToCharacter.x, 4.75f, 7.63f);
			float yPosition = Character.transform.position.y + mDefaultDistanceToCharacter.y;
			float zPosition = Mathf.Clamp(Character.transform.position.z + mDefaultDistanceToCharacter.z, -6.76f, 0.34f);
			transform.position = new Vector3(xPosition, yPosition, zPosition);
		}
	}
}
