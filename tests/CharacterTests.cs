/*
 * Exercises the characters in a running match: each test starts one with Play.Match, then presses
 * the players' keys, advances time with Host.Run or Host.Frame, and reads bodies, animator values,
 * ground tiles, labels and played sounds. Player N is driven by the Nth key passed to Match, so
 * KeyCode.A moves Player1 and KeyCode.B moves Player2. Play.Sounds returns the clips played so far
 * and clears them, so calling it before an action makes a later Contains check see only that
 * action's sounds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class CharacterTests
{
    static Rigidbody2D Body(PlayersList player) => Play.Character(player).GetComponent<Rigidbody2D>();

    /// <summary>
    /// Reads the non-public field named anim through reflection; the tests take its y rotation of
    /// 180 as facing left.
    /// </summary>
    static Transform Anim(PlayersList player) => Play.Field<Transform>(Play.Character(player), "anim");

    // Jump, turn in the air and stomp with the player's key.
    static void JumpTurnAndStomp(KeyCode key)
    {
        Play.Key(key);
        // The 0.3 s and 0.2 s gaps follow the timing that the key test checks: the first press
        // jumps, the second turns in the air and the third stomps.
        Host.Run(0.3f);
        Play.Key(key);
        Host.Run(0.2f);
        Play.Key(key);
    }

    [Fact]
    public void KeyJumpsTurnsInTheAirAndStomps()
    {
        Play.Match(KeyCode.A, KeyCode.B, KeyCode.C, KeyCode.D, KeyCode.E);
        Assert.Equal(180, Anim(PlayersList.Player5).eulerAngles.y);
        Assert.True(Body(PlayersList.Player5).position.x < 2);
        Rigidbody2D body = Body(PlayersList.Player1);
        Animator animator = Anim(PlayersList.Player1).GetComponent<Animator>();
        // Empties the sound list so that the check after the jump sees only the jump's sounds.
        Play.Sounds();
        // Player2's key must leave Player1 resting on the ground.
        Play.Key(KeyCode.B);
        Assert.False(animator.GetBool("Jump"));
        Assert.Equal(0, body.velocity.y);

        float x = body.position.x;
        Play.Key(KeyCode.A);
        Assert.True(animator.GetBool("Jump"));
        Assert.Contains("jump", Play.Sounds());
        Host.Run(0.3f);
        Assert.True(body.position.x > x);
        Assert.True(animator.GetFloat("VerticalSpeed") > 0);

        // A second press while airborne turns the character to y 180 and sends it left.
        Play.Key(KeyCode.A);
        Assert.Equal(180, Anim(PlayersList.Player1).eulerAngles.y);
        x = body.position.x;
        Host.Run(0.2f);
        Assert.True(body.position.x < x);

        Play.Key(KeyCode.A);
        Assert.True(animator.GetBool("Stomp"));
        Assert.Equal(body.velocity.y, animator.GetFloat("VerticalSpeed"));
        Assert.True(body.velocity.y < -5);
        x = body.position.x;
        // The stomp holds x still for 0.5 s; after 0.6 s more it has ended and the leftward motion
        // resumes.
        Host.Run(0.5f);
        Assert.Equal(x, body.position.x);
        Host.Run(0.6f);
        Assert.False(animator.GetBool("Stomp"));
        Assert.True(body.position.x < x);
    }

    [Fact]
    public void StompSendsWavesInThePlayersColour()
    {
        Play.Match(KeyCode.A, KeyCode.B);
        Transform camera = GameObject.Find("Main Camera").transform;
        JumpTurnAndStomp(KeyCode.A);
        while (!Play.Sounds().Contains("thud")) Host.Frame();

        // Once the thud sounds, exactly two tiles stand above rest, 1.8 apart to three decimal
        // places, each tinted with blue 0.
        GroundTile[] raised = Host.Live<GroundTile>().Where(tile => tile.transform.localPosition.y > 0).ToArray();
        Assert.Equal(2, raised.Length);
        Assert.Equal(1.8f, raised[1].transform.position.x - raised[0].transform.position.x, 3);
        Assert.All(raised, tile => Assert.Equal(0, tile.GetComponent<SpriteRenderer>().color.b));
        // Vectors are compared through ToString, which rounds to two decimals, so the camera
        // counts as moved only if a component is off by about 0.005 or more.
        Assert.NotEqual(new Vector3(0, 0, 0).ToString(), camera.localPosition.ToString());
        Assert.NotNull(GameObject.Find("StompParticle"));

        Host.Run(0.5f);
        // Half a second later, a raised tile lies more than 1.5 beyond the right-hand first tile,
        // which shows that the wave has travelled.
        Assert.Contains(Host.Live<GroundTile>(), tile => tile.transform.localPosition.y > 0 && tile.transform.position.x > raised[1].transform.position.x + 1.5f);
        Host.Run(5);
        Assert.All(Host.Live<GroundTile>(), tile => Assert.Equal(Color.white.ToString(), tile.GetComponent<SpriteRenderer>().color.ToString()));
        Assert.Equal(new Vector3(0, 0, 0).ToString(), camera.localPosition.ToString());
    }

    [Fact]
    public void WaveTurnsAtTheEdgeOnlyWithBounceAndStopsAtTheMinimumForce()
    {
        Play.Match(KeyCode.A, KeyCode.B);
        // The indexes below rely on the order in which Host.Live returns the tiles.
        GroundTile[] tiles = Host.Live<GroundTile>().ToArray();
        // A unit force from the left at tile 131 does not reach tile 130 until bounceOnEdge is set
        // on tile 133.
        tiles[131].forceFromLeft(1, Color.white);
        Assert.False(Rises(tiles[130], 0.5f));
        tiles[133].bounceOnEdge = true;
        tiles[131].forceFromLeft(1, Color.white);
        Assert.True(Rises(tiles[130], 0.5f));
        // A force equal to minimumForceSpread does not spread to the next tile within 0.2 s.
        tiles[10].forceFromLeft(tiles[10].minimumForceSpread, Color.white);
        Assert.False(Rises(tiles[11], 0.2f));
    }

    static bool Rises(GroundTile tile, float seconds)
    {
        // Steps whole frames until the given seconds of frame time are covered, and returns true
        // on the first frame the tile is above rest.
        for (float t = 0; t < seconds; t += Host.FrameTime)
        {
            Host.Frame();
            if (tile.transform.localPosition.y > 0) return true;
        }
        return false;
    }

    [Fact]
    public void WaveThrowsACharacterAlongIt()
    {
        Play.Match(KeyCode.A, KeyCode.B);
        Rigidbody2D body = Body(PlayersList.Player1);
        JumpTurnAndStomp(KeyCode.B);
        // Stops at the first frame with an upward speed of 5 or more, so the x check reads the
        // velocity at that moment.
        for (int frame = 0; frame < 120 && body.velocity.y < 5; frame++) Host.Frame();
        Assert.True(body.velocity.y >= 5);
        Assert.True(body.velocity.x < -5);
    }

    [Fact]
    public void LandingOnAHeadTakesALife()
    {
        Play.Match(KeyCode.A, KeyCode.B);
        Rigidbody2D above = Body(PlayersList.Player1);
        // Places Player1 1.2 above Player2 so that it drops onto Player2's head.
        above.position = Body(PlayersList.Player2).position + new Vector2(0, 1.2f);
        Host.Run(0.2f);
        Assert.Null(Play.Character(PlayersList.Player2));
        Assert.Equal("2", Play.Label("LifeLabel2"));
        Assert.True(above.velocity.y > 5);
    }

    [Fact]
    public void FallingOffCostsALifeAndRespawnsWhileLivesLast()
    {
        Play.Match(KeyCode.A, KeyCode.B, KeyCode.C);
        // Three falls take the lives from 3 to 2, 1 and 0. Each pass looks the character up again,
        // so it must have respawned within the previous 2 s run.
        for (int life = 2; life >= 0; life--)
        {
            Play.Sounds();
            Transform falling = Play.Character(PlayersList.Player3).transform;
            falling.position = new Vector3(25, -16, 0);
            Host.Frame();
            Assert.Equal("" + life, Play.Label("LifeLabel3"));
            Assert.Equal(-6, GameObject.Find("LifeLabel3").transform.position.x);
            Assert.Contains("die", Play.Sounds());
            ParticleSystem particle = GameObject.Find("DeathParticle").GetComponent<ParticleSystem>();
            Assert.Equal(falling.position.ToString(), particle.transform.position.ToString());
            // Player3's colour is entry 2 of Scene.PlayerColors.
            Assert.Equal(Scene.PlayerColors[2], particle.main.startColor);
            Assert.Null(Play.Character(PlayersList.Player3));
            Host.Run(2);
        }
        // With no lives left, no respawn follows, even after 3 more seconds.
        Assert.Null(Play.Character(PlayersList.Player3));
        Host.Run(3);
        Assert.Null(Play.Character(PlayersList.Player3));
    }

    [Fact]
    public void ParticlesRemoveThemselvesWhenFinished()
    {
        Play.Match(KeyCode.A, KeyCode.B);
        Body(PlayersList.Player2).position = new Vector2(0, -16);
        Host.Frame();
        Assert.NotNull(GameObject.Find("DeathParticle"));
        // The death particle has removed itself after 1.1 s.
        Host.Run(1.1f);
        Assert.Null(GameObject.Find("DeathParticle"));
    }

    [Fact]
    public void AudioLevelsSetTheMixer()
    {
        Play.Match(KeyCode.A, KeyCode.B);
        SetAudioLevels levels = Host.Live<SetAudioLevels>().Single();
        levels.SetMusicLevel(-12);
        levels.SetSfxLevel(-30);
        Assert.True(levels.mainMixer.GetFloat("musicVol", out float music));
        Assert.True(levels.mainMixer.GetFloat("sfxVol", out float sfx));
        // The mixer receives the levels unchanged.
        Assert.Equal((-12f, -30f), (music, sfx));
    }
}
