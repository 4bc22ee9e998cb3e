/*
 * Checks the flow from key selection to the end of a match by driving the scene through Play:
 * Select builds the scene and types keys, Key presses one key and runs a frame, and Match also
 * saves with Space, starts the countdown and runs 4.5 s. Results are read from on-screen labels
 * (null when hidden or absent), from saved PlayerPrefs, from Time.timeScale and from the
 * AudioSource on the UI object. Keys fill slots 1 to 8 in order, the first Space saves them and
 * opens the prep panel, and a second Space starts the countdown.
 */
using UnityEngine;
using Xunit;

public class MatchTests
{
    [Fact]
    public void KeySelectionClaimsKeysAndSavesThemOnSpace()
    {
        // Before any key is pressed, slot 1 asks for a key and the later slots show Wait.
        Play.Select();
        Assert.Equal("Waiting for players", Play.Label("InstructionsLabel"));
        Assert.Equal("Press any Key", Play.Label("SelectedKey1Label"));
        Assert.Equal("Wait", Play.Label("SelectedKey2Label"));

        Play.Key(KeyCode.A);
        Assert.Equal("A", Play.Label("SelectedKey1Label"));
        Assert.Equal("Press any Key", Play.Label("SelectedKey2Label"));
        // Joystick buttons are claimed like keys and shown by their KeyCode name.
        Play.Key(KeyCode.Joystick2Button3);
        Assert.Equal("Joystick2Button3", Play.Label("SelectedKey2Label"));
        Play.Key(KeyCode.Space);

        // Controls are saved as KeyCode integers under Player{n}Control, and the number of joined
        // players is saved under numberOfPlayers.
        Assert.Equal(97, PlayerPrefs.GetInt("Player1Control"));
        Assert.Equal(373, PlayerPrefs.GetInt("Player2Control"));
        Assert.Equal(2, PlayerPrefs.GetInt("numberOfPlayers"));
        Assert.Null(GameObject.Find("SelectCharPanel"));
        Assert.NotNull(GameObject.Find("PrepPanel"));
    }

    [Fact]
    public void KeySelectionRefusesHeldKeysAndEarlySpaceAndRestarts()
    {
        Play.Select(KeyCode.A);
        // A key that is already claimed is refused, so slot 2 stays open.
        Play.Key(KeyCode.A);
        Assert.Equal("Press any Key", Play.Label("SelectedKey2Label"));
        // Space with only one player leaves the selection panel up.
        Play.Key(KeyCode.Space);
        Assert.NotNull(GameObject.Find("SelectCharPanel"));

        Play.Key(KeyCode.B);
        Play.Key(KeyCode.B);
        // B fills slot 2, while the repeated B and the already claimed A are refused, so slot 3
        // stays open.
        Play.Key(KeyCode.A);
        Assert.Equal("Press any Key", Play.Label("SelectedKey3Label"));

        // The time scale is set to 0 first to show that Restart resets it along with the labels.
        Time.timeScale = 0;
        GameObject.Find("SelectCharPanel").GetComponent<SelectChar>().Restart();
        Assert.Equal("Waiting for players", Play.Label("InstructionsLabel"));
        Assert.Equal("Press any Key", Play.Label("SelectedKey1Label"));
        Assert.Equal("Wait", Play.Label("SelectedKey2Label"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EighthKeyStartsTheMatchTwoSecondsLater()
    {
        Play.Select(KeyCode.A, KeyCode.B, KeyCode.C, KeyCode.D, KeyCode.E, KeyCode.F, KeyCode.G, KeyCode.H);
        // A ninth key is ignored once all eight slots are full.
        Play.Key(KeyCode.I);
        Assert.Equal("H", Play.Label("SelectedKey8Label"));
        // The eighth key starts the match 2 s later without Space: the panel is still open at 1.9
        // s and gone by 2.1 s.
        Host.Run(1.9f);
        Assert.NotNull(GameObject.Find("SelectCharPanel"));
        Host.Run(0.2f);
        Assert.Null(GameObject.Find("SelectCharPanel"));
        Assert.Equal(8, PlayerPrefs.GetInt("numberOfPlayers"));
        Assert.Equal(104, PlayerPrefs.GetInt("Player8Control"));
    }

    [Fact]
    public void SpaceCountsDownAndSpawnsTheJoinedPlayers()
    {
        Play.Select(KeyCode.A, KeyCode.B);
        Play.Key(KeyCode.Space);
        // After the extra frame the prep panel shows its prompt and life labels, and a player who
        // did not join has no visible label.
        Host.Frame();
        Assert.Equal("Press Space to Start", Play.Label("CountDownText"));
        Assert.Equal("3", Play.Label("LifeLabel2"));
        Assert.Null(Play.Label("LifeLabel3"));
        Host.Run(1.1f);
        // The fade has cleared within 1.1 s.
        Assert.Equal(0, GameObject.Find("Fade").GetComponent<UnityEngine.UI.Image>().color.a);

        // The countdown steps once a second, playing beep1 for each number and beep2 for GO.
        Play.Key(KeyCode.Space);
        Assert.Equal("3", Play.Label("CountDownText"));
        Host.Run(1);
        Assert.Equal("2", Play.Label("CountDownText"));
        Host.Run(1);
        Assert.Equal("1", Play.Label("CountDownText"));
        Host.Run(1);
        Assert.Equal("GO", Play.Label("CountDownText"));
        Assert.Equal(new[] { "beep1", "beep1", "beep1", "beep2" }, Play.Sounds());
        // Characters appear only after GO; 0.5 s later Player2 stands at x -10 and the music is
        // playing.
        Assert.Null(Play.Character(PlayersList.Player1));

        Host.Run(0.5f);
        Assert.Equal(-10, Play.Character(PlayersList.Player2).transform.position.x);
        Assert.Null(Play.Character(PlayersList.Player3));
        Assert.Null(Play.Label("CountDownText"));
        Assert.Equal("music", Play.Audio.clip.name);
        Assert.True(Play.Audio.isPlaying);
    }

    [Fact]
    public void EscapePausesTheCountdownAndTheMatch()
    {
        Play.Select(KeyCode.A, KeyCode.B);
        // Pausing during the countdown holds it at 3 through 2 s.
        Play.Key(KeyCode.Space);
        Host.Frame();
        Play.Key(KeyCode.Space);
        Play.Key(KeyCode.Escape);
        Host.Run(2);
        Assert.Equal("3", Play.Label("CountDownText"));
        Assert.Equal("PAUSE", Play.Label("PauseText"));
        Play.Key(KeyCode.Escape);
        Assert.Null(Play.Label("PauseText"));
        // The 4 s after resuming finish the countdown, so Player1's character exists.
        Host.Run(4);

        Transform character = Play.Character(PlayersList.Player1).transform;
        // Pausing during the match stops time and halves the volume, and resuming restores both.
        Play.Key(KeyCode.Escape);
        float x = character.position.x;
        Host.Run(1);
        Assert.Equal(x, character.position.x);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0.5f, Play.Audio.volume);
        Play.Key(KeyCode.Escape);
        Assert.Null(Play.Label("PauseText"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, Play.Audio.volume);
    }

    [Fact]
    public void ResumeKeepsAVolumeChangedWhilePaused()
    {
        Play.Match(KeyCode.A, KeyCode.B);
        Play.Key(KeyCode.Escape);
        // A volume set while paused is kept on resume.
        Play.Audio.volume = 0.8f;
        Play.Key(KeyCode.Escape);
        Assert.Equal(0.8f, Play.Audio.volume);
    }

    [Fact]
    public void LastPlayerWithLivesWins()
    {
        Play.Match(KeyCode.A, KeyCode.B);
        // Player2 falls three times, each time followed by 2.1 s for the respawn, until its lives
        // run out.
        for (int life = 0; life < 3; life++)
        {
            Play.Character(PlayersList.Player2).GetComponent<Rigidbody2D>().position = new Vector2(0, -16);
            Host.Run(2.1f);
        }
        Assert.Equal("Player 1 wins!", Play.Label("GameOverText"));
        // Game over stops time and halves the volume, and the volume stays at 0.5 afterwards.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0.5f, Play.Audio.volume);
        Host.Run(1);
        Assert.Equal(0.5f, Play.Audio.volume);

        // PrepareGame clears and stops the music and restores full volume.
        GameController.Instance.PrepareGame();
        Assert.Null(Play.Audio.clip);
        Assert.False(Play.Audio.isPlaying);
        Assert.Equal(1, Play.Audio.volume);
    }
}
