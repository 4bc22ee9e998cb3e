/*
 * Tracks one player's lives, spawn point and life label. InstantiateCharacter spawns the character
 * prefab here while lives remain and links its HeadCollider and PlayerMove back to this
 * controller. When HeadCollider calls Damage, a life is removed, the count is shown, a sound and
 * coloured particles play at the last character's position, and a respawn runs two seconds later.
 * GameController uses isDead to count survivors.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

	public PlayersList Player;

    AudioSource audioSource;
	public AudioClip dieSound;
	public ParticleSystem deathParticle;

	[SerializeField]
	int Lifes = 3;

	[SerializeField]
	GameObject characterPrefab;

	[SerializeField]
	Color characterColor = new Color ();

	public Text lifeLabel;

	Transform savedChar;

	void Awake()
	{
        audioSource = GameObject.Find("UI").GetComponent<AudioSource>();
		// Moves the life label to this spawn point.
		lifeLabel.transform.position = new Vector2 (transform.position.x, transform.position.y);
	}

	public void EnableLable()
	{
		lifeLabel.enabled = true;
	}

	public void InstantiateCharacter()
	{
		lifeLabel.enabled = false;
		if (Lifes > 0) {
			PlayerSelect newChar = Instantiate (characterPrefab, transform.position, Quaternion.identity).GetComponent<PlayerSelect> ();
			newChar.Player = Player;
			newChar.GetComponent<HeadCollider> ().playerController = this;
			newChar.GetComponent<PlayerMove> ().playerController = this;
			newChar.GetComponent<PlayerMove> ().waveColor = characterColor;
			savedChar = newChar.transform;
		}
	}

	public void Damage()
	{
		Lifes--;
		lifeLabel.enabled = true;
		lifeLabel.text = "" + Lifes;
        audioSource.PlayOneShot(dieSound);

		ParticleSystem.MainModule mainModule = deathParticle.main;
		// Colours the referenced prefab before copying it, so the spawned particles take the
		// player's colour.
		mainModule.startColor = characterColor;
		Instantiate (deathParticle,savedChar.position,Quaternion.identity);
		// Invoke uses scaled time; with no lives left, the call only hides the label.
		Invoke ("InstantiateCharacter", 2f);
	}

	public bool isDead()
	{
		if (Lifes <= 0)
			return true;
		return false;
	}
}
