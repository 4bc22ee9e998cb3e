/*
 * Runs one match as a state machine stepped in Update: waiting for Space, a countdown, play, pause
 * and end. A chain of coroutines counts down one beep per second and finishes in StartGame, which
 * spawns each active player's character and starts the music. During play it counts the players
 * whose controllers report dead, and when only one is left it calls GameOver and stops checking.
 * Pause and game over halve the shared AudioSource volume after storing the current level in
 * savedVolume, and ResumeGame and PrepareGame write that level back. Awake must run before Start
 * because it finds the UI object whose AudioSource Start reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
   
    AudioSource audioSource;

    public AudioClip music;
    public AudioClip beep1;
    public AudioClip beep2;
    /// <summary>
    /// Holds the volume from before it was halved, so ResumeGame and PrepareGame can restore it.
    /// </summary>
    private float savedVolume;

    public KeyCode player1Control;
    public KeyCode player2Control;
    public KeyCode player3Control;
    public KeyCode player4Control;
    public KeyCode player5Control;
    public KeyCode player6Control;

    public KeyCode player7Control;
    public KeyCode player8Control;

    private GameUI gameUI;

    /// <summary>
    /// Assigned in Awake, so the Instance property returns null to any caller that runs before this
    /// object's Awake.
    /// </summary>
    static GameController _instance;

	GAME_STATE gameState = GAME_STATE.PRESS_TO_START;

	[SerializeField]
    PlayerController[] playerControllers = new PlayerController[0];

	int numberOfPlayers = 0;
	
	public static GameController Instance
	{
		get{
			return _instance;
		}
		set{
			_instance = value;

		}
	}
	void Awake ()
	{
        Instance = this;
        // Defaults to 2 when nothing was saved; only the first numberOfPlayers entries of
        // playerControllers are used here, in Update and in StartGame.
        numberOfPlayers = PlayerPrefs.GetInt("numberOfPlayers", 2);
		for (int i = 0; i < numberOfPlayers; i++) {
			playerControllers [i].EnableLable ();
		}
		
        // A key that was never saved reads as 0, which casts to KeyCode.None.
        player1Control = (KeyCode)PlayerPrefs.GetInt("Player1Control");
		player2Control = (KeyCode)PlayerPrefs.GetInt("Player2Control");
		player3Control = (KeyCode)PlayerPrefs.GetInt("Player3Control");
		player4Control = (KeyCode)PlayerPrefs.GetInt("Player4Control");
		player5Control = (KeyCode)PlayerPrefs.GetInt("Player5Control");
		player6Control = (KeyCode)PlayerPrefs.GetInt("Player6Control");
        player7Control = (KeyCode)PlayerPrefs.GetInt("Player7Control");
        player8Control = (KeyCode)PlayerPrefs.GetInt("Player8Control");

		// Needs a scene object named "UI" that carries both a GameUI and an AudioSource.
		gameUI = GameObject.Find("UI").GetComponent<GameUI> ();
		audioSource = gameUI.gameObject.GetComponent<AudioSource> ();
		audioSource.clip = null;
	}

	// Use this for initialization
	public void Start () {
		gameState = GAME_STATE.PRESS_TO_START;
		gameUI.ChangeCountDownText ("Press Space to Start");
		// Start is public and sets the time scale back to 1, undoing a 0 left by a pause or by
		// GameOver.
		Time.timeScale = 1;
		gameUI.FadeUp ();
		savedVolume = audioSource.volume;
    }
	
	// Update is called once per frame
	void Update () {

		switch(gameState){
		case GAME_STATE.PRESS_TO_START:
			if (Input.GetKeyDown (KeyCode.Space)) {
                gameUI.ChangeCountDownText("3");
				StartCoroutine (Count2());
				audioSource.PlayOneShot(beep1);
				// The state becomes GAME at once, so the pause and survivor checks already run
				// during the countdown; WaitForSeconds uses scaled time, so pausing also freezes
				// the countdown.
				gameState = GAME_STATE.GAME;
			}
			break;
			
		case GAME_STATE.GAME:
			if (Input.GetKeyDown (KeyCode.Escape)) {
				gameState = GAME_STATE.PAUSE;
				Time.timeScale = 0;
				gameUI.DoPause();
				savedVolume = audioSource.volume;
				audioSource.volume = savedVolume * 0.5f;
			} 
			// Each dead player lowers the count and index keeps the last living one, e.g. with 3
			// players where 0 and 2 are dead, alive is 1 and index is 1.
			int player_alive = numberOfPlayers;
			int index = 0;
			for (int i = 0; i < numberOfPlayers; i++) {
				if (playerControllers [i].isDead ()) {
					player_alive--;
				} else {
					index = i;
				}
			}

			if (player_alive == 1) {
				GameOver (index);
				// END_GAME does nothing in Update, so GameOver is called once per match.
				gameState = GAME_STATE.END_GAME;
			}
			break;

		case GAME_STATE.PAUSE:
			if (Input.GetKeyDown (KeyCode.Escape)) {
				ResumeGame();
			} 
			break;
		case GAME_STATE.END_GAME:
			break;
		}

	}

	/// <summary>
	/// Count2, Count1 and Go each wait 1 second and StartGame waits 0.5, so characters appear about
	/// 3.5 seconds after Space.
	/// </summary>
	IEnumerator Count2(){
		yield return new WaitForSeconds(1);
        gameUI.ChangeCountDownText("2");
		audioSource.PlayOneShot(beep1);
		StartCoroutine (Count1 ());
	}

	IEnumerator Count1(){
		yield return new WaitForSeconds(1);
        gameUI.ChangeCountDownText("1");
		audioSource.PlayOneShot(beep1);
		StartCoroutine (Go ());
	}

	IEnumerator Go(){
		yield return new WaitForSeconds(1);
        gameUI.ChangeCountDownText("GO");
		audioSource.PlayOneShot(beep2);
		StartCoroutine (StartGame ());
	}
	IEnumerator StartGame(){
		yield return new WaitForSeconds(0.5f);
		for (int i = 0; i < numberOfPlayers; i++) {
			playerControllers [i].InstantiateCharacter ();
		}
        audioSource.clip = music;
        audioSource.Play ();
        gameUI.HideCountDownPanel ();
    }

	public void ResumeGame(){
		gameState = GAME_STATE.GAME;
		Time.timeScale = 1;
		gameUI.HidePausePanel ();
		// Restores the level only if the volume is still exactly half the saved one, e.g. saved
		// 0.8 and current 0.4; a volume changed by anything else is left as it is.
		if (audioSource.volume == savedVolume * 0.5f) {
			audioSource.volume = savedVolume;
		}
	}

    public void GameOver(int player)
    {
		gameUI.GameOver (player);
		Time.timeScale = 0;
		// Overwrites savedVolume with the current level before halving it, just as pausing does.
		savedVolume = audioSource.volume;
		audioSource.volume = savedVolume * 0.5f;
    }

	/// <summary>
	/// Stops the music and restores the saved volume; it leaves the time scale and gameState
	/// unchanged.
	/// </summary>
	public void PrepareGame()
	{
		audioSource.clip = null;
		audioSource.Pause ();
		audioSource.volume = savedVolume;
	}

}
