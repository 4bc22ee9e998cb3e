/*
 * Runs a key-claiming screen where up to eight players each press a distinct key: a letter, a
 * digit, a keypad digit, a mouse button, or one of the first ten buttons on joysticks one to four.
 * Update polls once per frame in the slot named by playerSelectState. CheckKey reports the first
 * listed key pressed in that frame, or Backspace when none is, and a claim is accepted only if it
 * differs from every earlier slot's key. Each accepted claim is written to PlayerPrefs, increments
 * numberOfPlayers, updates that slot's label and moves the highlight sprite to the next slot. From
 * the third slot on, Space ends selection early, and the eighth claim ends it after a two-second
 * wait; either way SaveAndStart stores the player count and swaps panels through showPanels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The eight key fields, sprites and labels form parallel per-slot sets. Changing the slot count
/// needs a matching field, label, sprite, enum state and switch case.
/// </summary>
public class SelectChar : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// Counts accepted claims and is the value saved as "numberOfPlayers", so it runs from 0 after
    /// Start up to 8.
    /// </summary>
    private int numberOfPlayers;

    /// <summary>
    /// Keys claimed per slot, used for the duplicate checks in later slots. Each slot compares only
    /// against the slots before it, and all of those are set in the current run before that slot is
    /// reached, so values left over from an earlier run never affect a check.
    /// </summary>
    private KeyCode player1Control;
    private KeyCode player2Control;
    private KeyCode player3Control;
    private KeyCode player4Control;
    private KeyCode player5Control;
    private KeyCode player6Control;
    private KeyCode player7Control;
    private KeyCode player8Control;

    /// <summary>
    /// Used only by SaveAndStart, once selection ends, to change which panel is visible.
    /// </summary>
    public ShowPanels showPanels;

    public Text InstructionsLabel;

    /// <summary>
    /// Highlight markers, one per slot. One is active while a slot waits for its key, and after the
    /// eighth claim none is.
    /// </summary>
    public GameObject SelectionSprite1;
    public GameObject SelectionSprite2;
    public GameObject SelectionSprite3;
    public GameObject SelectionSprite4;
    public GameObject SelectionSprite5;
    public GameObject SelectionSprite6;
    public GameObject SelectionSprite7;
    public GameObject SelectionSprite8;

    /// <summary>
    /// Per-slot status text: "Wait" for slots not yet reached, "Press any Key" for the current
    /// slot, and the key's name once it is claimed.
    /// </summary>
    public Text SelectedKey1Label;
    public Text SelectedKey2Label;
    public Text SelectedKey3Label;
    public Text SelectedKey4Label;
    public Text SelectedKey5Label;
    public Text SelectedKey6Label;
    public Text SelectedKey7Label;
    public Text SelectedKey8Label;

    /// <summary>
    /// The slot being filled. Update's switch reads it every frame, and each accepted claim
    /// advances it by one slot except the eighth, which leaves it in place.
    /// </summary>
    private PLAYER_SELECT playerSelectState = PLAYER_SELECT.PLAYER_1_SELECT;

    #endregion

    /// <summary>
    /// Resets labels, highlights, the player count and the slot state. Restart calls it to run
    /// selection again; it leaves the per-slot key fields and the values already stored in
    /// PlayerPrefs untouched.
    /// </summary>
    void Start()
    {
        InstructionsLabel.text = "Waiting for players";

        SelectedKey1Label.text = "Press any Key";
        SelectedKey2Label.text = "Wait";
        SelectedKey3Label.text = "Wait";
        SelectedKey4Label.text = "Wait";
        SelectedKey5Label.text = "Wait";
        SelectedKey6Label.text = "Wait";
        SelectedKey7Label.text = "Wait";
        SelectedKey8Label.text = "Wait";

        // Only slot 1 starts highlighted, matching the starting state.
        SelectionSprite1.SetActive(true);
        SelectionSprite2.SetActive(false);
        SelectionSprite3.SetActive(false);
        SelectionSprite4.SetActive(false);
        SelectionSprite5.SetActive(false);
        SelectionSprite6.SetActive(false);
        SelectionSprite7.SetActive(false);
        SelectionSprite8.SetActive(false);

        // Has to be zeroed here because Restart reuses this method and the count is otherwise only
        // ever incremented.
        numberOfPlayers = 0;

        // Repeats the field initializer so that a call from Restart also returns selection to the
        // first slot.
        playerSelectState = PLAYER_SELECT.PLAYER_1_SELECT;
    }

    /// <summary>
    /// Handles one state per frame and offers any key pressed in this frame to the current slot.
    /// GetKeyDown is true only on the frame of the press, so a key that filled one slot is not read
    /// again by the next slot on the following frame while it is still held down.
    /// </summary>
    void Update()
    {
        switch (playerSelectState)
        {
            case PLAYER_SELECT.PLAYER_1_SELECT:
                // Backspace doubles as CheckKey's no-key result, so it can never be claimed. Space
                // is also absent from CheckKey's list, which keeps it free to act as the start
                // key.
                player1Control = CheckKey();
                if (player1Control != KeyCode.Backspace)
                {
                    // Stored as the KeyCode's integer value at the moment of the claim, so
                    // whatever reads it must cast it back to KeyCode.
                    PlayerPrefs.SetInt("Player1Control", (int)player1Control);
                    // Example: A for slot 1 then B for slot 2 leaves numberOfPlayers at 2 and the
                    // state at PLAYER_3_SELECT, where Space first becomes available.
                    numberOfPlayers++;
                    SelectedKey1Label.text = player1Control.ToString();
                    SelectedKey2Label.text = "Press any Key";

                    // The highlight moves together with the state, so the active sprite marks the
                    // slot Update is polling.
                    SelectionSprite1.SetActive(false);
                    SelectionSprite2.SetActive(true);

                    InstructionsLabel.text = "Waiting for more players";

                    playerSelectState = PLAYER_SELECT.PLAYER_2_SELECT;
                }
                break;
            // Slot 2 rejects the key that slot 1 holds. A rejected press changes nothing, shows no
            // message and leaves the slot waiting.
            case PLAYER_SELECT.PLAYER_2_SELECT:
                player2Control = CheckKey();
                if (player2Control != KeyCode.Backspace && player2Control != player1Control)
                {
                    PlayerPrefs.SetInt("Player2Control", (int)player2Control);
                    numberOfPlayers++;
                    SelectedKey2Label.text = player2Control.ToString();
                    SelectedKey3Label.text = "Press any Key";

                    SelectionSprite2.SetActive(false);
                    SelectionSprite3.SetActive(true);

                    // This text offers Space from now on, which matches the CharacterSelectionDone
                    // calls that begin in the third slot's case.
                    InstructionsLabel.text = "Waiting for more players\nor press Space to start";

                    playerSelectState = PLAYER_SELECT.PLAYER_3_SELECT;
                }
                break;
            // From this slot on, every case checks for Space after the claim attempt, even in a
            // frame where a key was just accepted. A key and Space pressed together therefore both
            // take effect, and the count saved already includes the new player.
            case PLAYER_SELECT.PLAYER_3_SELECT:
                player3Control = CheckKey();
                // Each later slot adds one more inequality, so the key must differ from every
                // earlier claim. For example, with A and B taken, pressing A here is ignored and
                // pressing C is accepted.
                if (player3Control != KeyCode.Backspace && player3Control != player1Control && player3Control != player2Control)
                {
                    PlayerPrefs.SetInt("Player3Control", (int)player3Control);
                    numberOfPlayers++;
                    SelectedKey3Label.text = player3Control.ToString();
                    SelectedKey4Label.text = "Press any Key";

                    SelectionSprite3.SetActive(false);
                    SelectionSprite4.SetActive(true);

                    playerSelectState = PLAYER_SELECT.PLAYER_4_SELECT;
                }
                // Space here ends selection with the players claimed so far. That is at least two,
                // since this case is reached only after slot 2 has accepted a key.
                CharacterSelectionDone();
                break;
            case PLAYER_SELECT.PLAYER_4_SELECT:
                player4Control = CheckKey();
                // Same pattern as the earlier slots, now excluding the first three claimed keys.
                if (player4Control != KeyCode.Backspace && player4Control != player1Control && player4Control != player2Control && player4Control != player3Control)
                {
                    PlayerPrefs.SetInt("Player4Control", (int)player4Control);
                    numberOfPlayers++;
                    SelectedKey4Label.text = player4Control.ToString();
                    SelectedKey5Label.text = "Press any Key";

                    SelectionSprite4.SetActive(false);
                    SelectionSprite5.SetActive(true);

                    playerSelectState = PLAYER_SELECT.PLAYER_5_SELECT;
                }
                CharacterSelectionDone();
                break;
            case PLAYER_SELECT.PLAYER_5_SELECT:
                player5Control = CheckKey();
                // Excludes the four keys claimed before; numberOfPlayers is 4 on arrival here.
                if (player5Control != KeyCode.Backspace && player5Control != player1Control && player5Control != player2Control && player5Control != player3Control && player5Control != player4Control)
                {
                    PlayerPrefs.SetInt("Player5Control", (int)player5Control);
                    numberOfPlayers++;
                    SelectedKey5Label.text = player5Control.ToString();
                    SelectedKey6Label.text = "Press any Key";

                    SelectionSprite5.SetActive(false);
                    SelectionSprite6.SetActive(true);

                    playerSelectState = PLAYER_SELECT.PLAYER_6_SELECT;
                }
                CharacterSelectionDone();
                break;
            case PLAYER_SELECT.PLAYER_6_SELECT:
                player6Control = CheckKey();
                // Excludes the five earlier keys.
                if (player6Control != KeyCode.Backspace && player6Control != player1Control && player6Control != player2Control && player6Control != player3Control && player6Control != player4Control && player6Control != player5Control)
                {
                    PlayerPrefs.SetInt("Player6Control", (int)player6Control);
                    numberOfPlayers++;
                    SelectedKey6Label.text = player6Control.ToString();
                    SelectedKey7Label.text = "Press any Key";

                    SelectionSprite6.SetActive(false);
                    SelectionSprite7.SetActive(true);

                    playerSelectState = PLAYER_SELECT.PLAYER_7_SELECT;
                }
                CharacterSelectionDone();
                break;
            case PLAYER_SELECT.PLAYER_7_SELECT:
                player7Control = CheckKey();
                // Excludes the six earlier keys.
                if (player7Control != KeyCode.Backspace && player7Control != player1Control && player7Control != player2Control && player7Control != player3Control && player7Control != player4Control && player7Control != player5Control && player7Control != player6Control)
                {
                    PlayerPrefs.SetInt("Player7Control", (int)player7Control);
                    numberOfPlayers++;
                    SelectedKey7Label.text = player7Control.ToString();
                    SelectedKey8Label.text = "Press any Key";

                    SelectionSprite7.SetActive(false);
                    SelectionSprite8.SetActive(true);

                    playerSelectState = PLAYER_SELECT.PLAYER_8_SELECT;
                }
                CharacterSelectionDone();
                break;
            case PLAYER_SELECT.PLAYER_8_SELECT:
                player8Control = CheckKey();
                // Each earlier slot adds exactly one to the count, so numberOfPlayers is 7 on
                // arrival. The guard passes for the first valid key and fails on every frame after
                // it.
                if (numberOfPlayers < 8 && player8Control != KeyCode.Backspace && player8Control != player1Control && player8Control != player2Control && player8Control != player3Control && player8Control != player4Control && player8Control != player5Control && player8Control != player6Control && player8Control != player7Control)
                {
                    // No slot follows this one, so unlike the earlier cases no next label or
                    // sprite is switched on; only this slot's label and highlight change.
                    PlayerPrefs.SetInt("Player8Control", (int)player8Control);
                    numberOfPlayers++;
                    SelectedKey8Label.text = player8Control.ToString();

                    SelectionSprite8.SetActive(false);

                    // After the eighth claim the state does not advance, so this branch keeps
                    // polling, but numberOfPlayers is then 8 and no further key is claimed. The
                    // coroutine gives a 2-second pause that leaves the last label visible before
                    // the panel changes.
                    StartCoroutine(SavePrefabs());
                }
                // Space is still checked here, including during the two-second wait after the
                // eighth claim.
                CharacterSelectionDone();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Tests a fixed list in order: letters A to Z, top-row digits, keypad digits, mouse buttons 0
    /// to 6, then buttons 0 to 9 of joysticks 1 to 4. It returns the first one pressed in this
    /// frame. If A and 5 go down in the same frame, A is returned, and 5 is not seen on the next
    /// frame because GetKeyDown is then false for it. Any key not listed, such as Space, Enter or
    /// the arrows, gives Backspace, the no-key sentinel.
    /// </summary>
    KeyCode CheckKey()
    {
        if (Input.GetKeyDown(KeyCode.A)) { return KeyCode.A; }
        else if (Input.GetKeyDown(KeyCode.B)) { return KeyCode.B; }
        else if (Input.GetKeyDown(KeyCode.C)) { return KeyCode.C; }
        else if (Input.GetKeyDown(KeyCode.D)) { return KeyCode.D; }
        else if (Input.GetKeyDown(KeyCode.E)) { return KeyCode.E; }
        else if (Input.GetKeyDown(KeyCode.F)) { return KeyCode.F; }
        else if (Input.GetKeyDown(KeyCode.G)) { return KeyCode.G; }
        else if (Input.GetKeyDown(KeyCode.H)) { return KeyCode.H; }
        else if (Input.GetKeyDown(KeyCode.I)) { return KeyCode.I; }
        else if (Input.GetKeyDown(KeyCode.J)) { return KeyCode.J; }
        else if (Input.GetKeyDown(KeyCode.K)) { return KeyCode.K; }
        else if (Input.GetKeyDown(KeyCode.L)) { return KeyCode.L; }
        else if (Input.GetKeyDown(KeyCode.M)) { return KeyCode.M; }
        else if (Input.GetKeyDown(KeyCode.N)) { return KeyCode.N; }
        else if (Input.GetKeyDown(KeyCode.O)) { return KeyCode.O; }
        else if (Input.GetKeyDown(KeyCode.P)) { return KeyCode.P; }
        else if (Input.GetKeyDown(KeyCode.Q)) { return KeyCode.Q; }
        else if (Input.GetKeyDown(KeyCode.R)) { return KeyCode.R; }
        else if (Input.GetKeyDown(KeyCode.S)) { return KeyCode.S; }
        else if (Input.GetKeyDown(KeyCode.T)) { return KeyCode.T; }
        else if (Input.GetKeyDown(KeyCode.U)) { return KeyCode.U; }
        else if (Input.GetKeyDown(KeyCode.V)) { return KeyCode.V; }
        else if (Input.GetKeyDown(KeyCode.W)) { return KeyCode.W; }
        else if (Input.GetKeyDown(KeyCode.X)) { return KeyCode.X; }
        else if (Input.GetKeyDown(KeyCode.Y)) { return KeyCode.Y; }
        else if (Input.GetKeyDown(KeyCode.Z)) { return KeyCode.Z; }

        else if (Input.GetKeyDown(KeyCode.Alpha0)) { return KeyCode.Alpha0; }
        else if (Input.GetKeyDown(KeyCode.Alpha1)) { return KeyCode.Alpha1; }
        else if (Input.GetKeyDown(KeyCode.Alpha2)) { return KeyCode.Alpha2; }
        else if (Input.GetKeyDown(KeyCode.Alpha3)) { return KeyCode.Alpha3; }
        else if (Input.GetKeyDown(KeyCode.Alpha4)) { return KeyCode.Alpha4; }
        else if (Input.GetKeyDown(KeyCode.Alpha5)) { return KeyCode.Alpha5; }
        else if (Input.GetKeyDown(KeyCode.Alpha6)) { return KeyCode.Alpha6; }
        else if (Input.GetKeyDown(KeyCode.Alpha7)) { return KeyCode.Alpha7; }
        else if (Input.GetKeyDown(KeyCode.Alpha8)) { return KeyCode.Alpha8; }
        else if (Input.GetKeyDown(KeyCode.Alpha9)) { return KeyCode.Alpha9; }

        else if (Input.GetKeyDown(KeyCode.Keypad0)) { return KeyCode.Keypad0; }
        else if (Input.GetKeyDown(KeyCode.Keypad1)) { return KeyCode.Keypad1; }
        else if (Input.GetKeyDown(KeyCode.Keypad2)) { return KeyCode.Keypad2; }
        else if (Input.GetKeyDown(KeyCode.Keypad3)) { return KeyCode.Keypad3; }
        else if (Input.GetKeyDown(KeyCode.Keypad4)) { return KeyCode.Keypad4; }
        else if (Input.GetKeyDown(KeyCode.Keypad5)) { return KeyCode.Keypad5; }
        else if (Input.GetKeyDown(KeyCode.Keypad6)) { return KeyCode.Keypad6; }
        else if (Input.GetKeyDown(KeyCode.Keypad7)) { return KeyCode.Keypad7; }
        else if (Input.GetKeyDown(KeyCode.Keypad8)) { return KeyCode.Keypad8; }
        else if (Input.GetKeyDown(KeyCode.Keypad9)) { return KeyCode.Keypad9; }

        else if (Input.GetKeyDown(KeyCode.Mouse0)) { return KeyCode.Mouse0; }
        else if (Input.GetKeyDown(KeyCode.Mouse1)) { return KeyCode.Mouse1; }
        else if (Input.GetKeyDown(KeyCode.Mouse2)) { return KeyCode.Mouse2; }
        else if (Input.GetKeyDown(KeyCode.Mouse3)) { return KeyCode.Mouse3; }
        else if (Input.GetKeyDown(KeyCode.Mouse4)) { return KeyCode.Mouse4; }
        else if (Input.GetKeyDown(KeyCode.Mouse5)) { return KeyCode.Mouse5; }
        else if (Input.GetKeyDown(KeyCode.Mouse6)) { return KeyCode.Mouse6; }

        else if (Input.GetKeyDown(KeyCode.Joystick1Button0)) { return KeyCode.Joystick1Button0; }
        else if (Input.GetKeyDown(KeyCode.Joystick1Button1)) { return KeyCode.Joystick1Button1; }
        else if (Input.GetKeyDown(KeyCode.Joystick1Button2)) { return KeyCode.Joystick1Button2; }
        else if (Input.GetKeyDown(KeyCode.Joystick1Button3)) { return KeyCode.Joystick1Button3; }
        else if (Input.GetKeyDown(KeyCode.Joystick1Button4)) { return KeyCode.Joystick1Button4; }
        else if (Input.GetKeyDown(KeyCode.Joystick1Button5)) { return KeyCode.Joystick1Button5; }
        else if (Input.GetKeyDown(KeyCode.Joystick1Button6)) { return KeyCode.Joystick1Button6; }
        else if (Input.GetKeyDown(KeyCode.Joystick1Button7)) { return KeyCode.Joystick1Button7; }
        else if (Input.GetKeyDown(KeyCode.Joystick1Button8)) { return KeyCode.Joystick1Button8; }
        else if (Input.GetKeyDown(KeyCode.Joystick1Button9)) { return KeyCode.Joystick1Button9; }

        else if (Input.GetKeyDown(KeyCode.Joystick2Button0)) { return KeyCode.Joystick2Button0; }
        else if (Input.GetKeyDown(KeyCode.Joystick2Button1)) { return KeyCode.Joystick2Button1; }
        else if (Input.GetKeyDown(KeyCode.Joystick2Button2)) { return KeyCode.Joystick2Button2; }
        else if (Input.GetKeyDown(KeyCode.Joystick2Button3)) { return KeyCode.Joystick2Button3; }
        else if (Input.GetKeyDown(KeyCode.Joystick2Button4)) { return KeyCode.Joystick2Button4; }
        else if (Input.GetKeyDown(KeyCode.Joystick2Button5)) { return KeyCode.Joystick2Button5; }
        else if (Input.GetKeyDown(KeyCode.Joystick2Button6)) { return KeyCode.Joystick2Button6; }
        else if (Input.GetKeyDown(KeyCode.Joystick2Button7)) { return KeyCode.Joystick2Button7; }
        else if (Input.GetKeyDown(KeyCode.Joystick2Button8)) { return KeyCode.Joystick2Button8; }
        else if (Input.GetKeyDown(KeyCode.Joystick2Button9)) { return KeyCode.Joystick2Button9; }

        else if (Input.GetKeyDown(KeyCode.Joystick3Button0)) { return KeyCode.Joystick3Button0; }
        else if (Input.GetKeyDown(KeyCode.Joystick3Button1)) { return KeyCode.Joystick3Button1; }
        else if (Input.GetKeyDown(KeyCode.Joystick3Button2)) { return KeyCode.Joystick3Button2; }
        else if (Input.GetKeyDown(KeyCode.Joystick3Button3)) { return KeyCode.Joystick3Button3; }
        else if (Input.GetKeyDown(KeyCode.Joystick3Button4)) { return KeyCode.Joystick3Button4; }
        else if (Input.GetKeyDown(KeyCode.Joystick3Button5)) { return KeyCode.Joystick3Button5; }
        else if (Input.GetKeyDown(KeyCode.Joystick3Button6)) { return KeyCode.Joystick3Button6; }
        else if (Input.GetKeyDown(KeyCode.Joystick3Button7)) { return KeyCode.Joystick3Button7; }
        else if (Input.GetKeyDown(KeyCode.Joystick3Button8)) { return KeyCode.Joystick3Button8; }
        else if (Input.GetKeyDown(KeyCode.Joystick3Button9)) { return KeyCode.Joystick3Button9; }

        else if (Input.GetKeyDown(KeyCode.Joystick4Button0)) { return KeyCode.Joystick4Button0; }
        else if (Input.GetKeyDown(KeyCode.Joystick4Button1)) { return KeyCode.Joystick4Button1; }
        else if (Input.GetKeyDown(KeyCode.Joystick4Button2)) { return KeyCode.Joystick4Button2; }
        else if (Input.GetKeyDown(KeyCode.Joystick4Button3)) { return KeyCode.Joystick4Button3; }
        else if (Input.GetKeyDown(KeyCode.Joystick4Button4)) { return KeyCode.Joystick4Button4; }
        else if (Input.GetKeyDown(KeyCode.Joystick4Button5)) { return KeyCode.Joystick4Button5; }
        else if (Input.GetKeyDown(KeyCode.Joystick4Button6)) { return KeyCode.Joystick4Button6; }
        else if (Input.GetKeyDown(KeyCode.Joystick4Button7)) { return KeyCode.Joystick4Button7; }
        else if (Input.GetKeyDown(KeyCode.Joystick4Button8)) { return KeyCode.Joystick4Button8; }
        else if (Input.GetKeyDown(KeyCode.Joystick4Button9)) { return KeyCode.Joystick4Button9; }

        else return KeyCode.Backspace;

    }

    /// <summary>
    /// Called from the third slot's case onward. Pressing Space ends selection at once with the
    /// current count.
    /// </summary>
    void CharacterSelectionDone()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SaveAndStart();
        }
    }

    /// <summary>
    /// Waits two seconds of scaled game time and then saves and switches panels. It is started only
    /// by the eighth accepted claim.
    /// </summary>
    IEnumerator SavePrefabs()
    {
        yield return new WaitForSeconds(2);
        SaveAndStart();
    }

    /// <summary>
    /// Writes the player count last, because each slot's key was already saved when it was claimed.
    /// A count of N means the run wrote Player1Control through PlayerNControl.
    /// </summary>
    void SaveAndStart()
    {
        PlayerPrefs.SetInt("numberOfPlayers", numberOfPlayers);

        showPanels.HideSelectCharPanel();
        showPanels.ShowPrepPanel();
    }

    /// <summary>
    /// Reruns Start to return to slot 1 and sets timeScale back to 1. WaitForSeconds in SavePrefabs
    /// counts scaled time, so while timeScale is 0 that wait would not elapse.
    /// </summary>
    public void Restart()
    {
        Start();
        Time.timeScale = 1;
    }
}
