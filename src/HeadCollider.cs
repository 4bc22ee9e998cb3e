/*
 * Each frame casts short upward rays from the head detector points. A hit on an object tagged
 * Player means this character was landed on: the owning PlayerController loses a life, this
 * character is destroyed, and the other player's rigidbody is launched upward with this
 * character's jumpForce.
 */
using UnityEngine;

public class HeadCollider : MonoBehaviour {

	[SerializeField]
	Transform[] headsDetector = new Transform[0];

	[SerializeField]
	float rayDistance = 0;

	PlayerController _playerController;

	public PlayerController playerController
	{
		get{
			return _playerController;
		}
		set{
			_playerController = value;
		}
	}

	PlayerMove myPlayerMove;

	void Awake()
	{
		myPlayerMove = GetComponent<PlayerMove> ();
	}

	void Update () {
		foreach (Transform eye in headsDetector) {
			Vector2 eyePos = new Vector2 (eye.position.x, eye.position.y);
			Ray2D ray = new Ray2D (eyePos,Vector2.up);

			RaycastHit2D rayCast = Physics2D.Raycast (eyePos, Vector2.up, rayDistance);
			if (rayCast.collider != null) {
				if (rayCast.collider.gameObject.tag == "Player") {
					// Relies on playerController being set by
					// PlayerController.InstantiateCharacter.
					playerController.Damage ();
					Destroy (gameObject);
					if (rayCast.collider.gameObject.GetComponent<Rigidbody2D>()) {
						Rigidbody2D otherRigidbody = rayCast.collider.gameObject.GetComponent<Rigidbody2D>();
						otherRigidbody.Sleep ();
						otherRigidbody.AddForce (Vector2.up * myPlayerMove.jumpForce);
					}
					// Stops after the first hit, so Damage runs at most once per frame.
					break;
				}
			}

			Debug.DrawLine (eyePos, eyePos + ray.direction * rayDistance, Color.cyan);
		}
	}
}
