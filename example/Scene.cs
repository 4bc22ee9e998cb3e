/*
 * Builds the game's object tree in code with the field values a scene file would supply: a
 * character-select panel, and a prep panel holding the game UI, camera, ground, game controller,
 * eight player spawns and audio levels. Inactive prefab objects are also built for the ground
 * tile, the character and two particle effects. Everything is filled under a root that stays
 * inactive until the end, so Awake runs only after all references are in place. Private fields are
 * set by reflection through Set.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects that the game's scene would hold, with the values Unity's inspector
/// would set, as Unity's loader does. Art and sound are blank placeholders.
/// </summary>
public static class Scene
{
    public static readonly Color[] PlayerColors = {
        new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 1, 0), new Color(1, 1, 0),
        new Color(1, 0, 1), new Color(0, 1, 1), new Color(1, 0.5f, 0), new Color(0.5f, 0, 1)
    };

    public static void Build()
    {
        // Clears the host's objects, timers, input, preferences and contacts, so a rebuild starts
        // from nothing.
        Host.Reset();
        GameObject scene = Make("Scene", null);
        // While the root is inactive, AddComponent does not call Awake, so no component wakes with
        // its fields still unset.
        scene.SetActive(false);

        GameObject selectPanel = Make("SelectCharPanel", scene);
        SelectChar selectChar = selectPanel.AddComponent<SelectChar>();
        ShowPanels showPanels = selectPanel.AddComponent<ShowPanels>();
        selectChar.showPanels = showPanels;
        selectChar.InstructionsLabel = Label("InstructionsLabel", selectPanel, "");
        // One label and one selection object per player, set on SelectChar by field name, 1 to 8.
        for (int i = 1; i <= 8; i++)
        {
            Set(selectChar, "SelectedKey" + i + "Label", Label("SelectedKey" + i + "Label", selectPanel, ""));
            Set(selectChar, "SelectionSprite" + i, Make("SelectionSprite" + i, selectPanel));
        }

        GameObject prepPanel = Make("PrepPanel", scene);
        // Stays inactive until ShowPanels.ShowPrepPanel activates it; only then do the objects
        // under it get Awake.
        prepPanel.SetActive(false);
        showPanels.selectCharPanel = selectPanel;
        showPanels.prepPanel = prepPanel;

        GameObject ui = Make("UI", prepPanel);
        GameUI gameUI = ui.AddComponent<GameUI>();
        ui.AddComponent<AudioSource>();
        gameUI.countDownPanel = Make("CountDownPanel", ui);
        gameUI.countDownText = Label("CountDownText", gameUI.countDownPanel, "");
        gameUI.pausePanel = Make("PausePanel", ui);
        Label("PauseText", gameUI.pausePanel, "PAUSE");
        gameUI.pausePanel.SetActive(false);
        gameUI.gameOverPanel = Make("GameOverPanel", ui);
        gameUI.gameOverText = Label("GameOverText", gameUI.gameOverPanel, "");
        gameUI.gameOverPanel.SetActive(false);
        gameUI.fadeImage = Make("Fade", ui).AddComponent<Image>();
        // Starts fully black; GameUI.FadeUp later brings alpha down to zero.
        gameUI.fadeImage.color = new Color(0, 0, 0, 1);

        Make("Main Camera", prepPanel).AddComponent<ShakeCamera>();

        GameObject groundTile = Prefab("GroundTile", "Ground");
        groundTile.AddComponent<SpriteRenderer>();
        groundTile.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 4);
        GameObject ground = Make("Ground", prepPanel);
        ground.transform.position = new Vector3(-19.95f, -7, 0);
        // The spawner is given the GroundTile component on the inactive prefab, not an object in
        // the scene.
        ground.AddComponent<GroundSpawner>().groundTile = groundTile.AddComponent<GroundTile>();

        ParticleSystem deathParticle = Particle("DeathParticle");
        GameObject character = Character();
        GameController gameController = Make("GameController", prepPanel).AddComponent<GameController>();
        gameController.music = new AudioClip("music");
        gameController.beep1 = new AudioClip("beep1");
        gameController.beep2 = new AudioClip("beep2");
        var playerControllers = new PlayerController[8];
        for (int i = 0; i < 8; i++)
        {
            GameObject spawn = Make("Player" + (i + 1), prepPanel);
            // Spawns are 4 units apart on y = -3: i = 0 gives x = -14 and i = 7 gives x = 14.
            spawn.transform.position = new Vector3(-14 + 4 * i, -3, 0);
            PlayerController pc = playerControllers[i] = spawn.AddComponent<PlayerController>();
            pc.Player = (PlayersList)i;
            pc.dieSound = new AudioClip("die");
            pc.deathParticle = deathParticle;
            pc.lifeLabel = Label("LifeLabel" + (i + 1), ui, "3");
            pc.lifeLabel.enabled = false;
            // All eight controllers share one character prefab; only the colour, taken from
            // PlayerColors by index, tells them apart.
            Set(pc, "characterPrefab", character);
            Set(pc, "characterColor", PlayerColors[i]);
        }
        // Assigned after the loop so that the array holds all eight controllers.
        Set(gameController, "playerControllers", playerControllers);

        Make("AudioLevels", prepPanel).AddComponent<SetAudioLevels>().mainMixer = new AudioMixer();

        // Activating the root wakes SelectCharPanel and everything under it; the inactive
        // PrepPanel subtree and the prefab roots stay asleep.
        scene.SetActive(true);
    }

    /// <summary>
    /// Builds the inactive character prefab: a body with a 0.4 by 0.8 box, an anim child carrying
    /// the sprite and Animator, whose y rotation Program reads as facing, and two head detectors.
    /// </summary>
    static GameObject Character()
    {
        GameObject character = Prefab("Character", "Player");
        character.AddComponent<Rigidbody2D>();
        character.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.8f);
        character.AddComponent<PlayerSelect>();
        GameObject anim = Make("anim", character);
        anim.AddComponent<SpriteRenderer>();
        Set(character.AddComponent<AnimController>(), "playerAnim", anim.AddComponent<Animator>());
        PlayerMove move = character.AddComponent<PlayerMove>();
        Set(move, "anim", anim.transform);
        Set(move, "walkSpeed", 2f);
        move.jumpForce = 350;
        move.thud = new AudioClip("thud");
        move.jump = new AudioClip("jump");
        move.stompParticle = Particle("StompParticle");
        HeadCollider head = character.AddComponent<HeadCollider>();
        var detectors = new Transform[2];
        for (int i = 0; i < 2; i++)
        {
            detectors[i] = Make("HeadDetector" + i, character).transform;
            // i = 0 and 1 put the detectors at x = -0.15 and 0.15, 0.45 above the centre, just
            // over the box's top edge at 0.4.
            detectors[i].localPosition = new Vector3(i * 0.3f - 0.15f, 0.45f, 0);
        }
        Set(head, "headsDetector", detectors);
        Set(head, "rayDistance", 0.3f);
        return character;
    }

    /// <summary>
    /// The prefab carries ParticleSystemAutoDestroy beside the returned ParticleSystem.
    /// </summary>
    static ParticleSystem Particle(string name)
    {
        GameObject particle = Prefab(name, "Untagged");
        particle.AddComponent<ParticleSystemAutoDestroy>();
        return particle.AddComponent<ParticleSystem>();
    }

    // A prefab is an inactive object outside the running scene.
    static GameObject Prefab(string name, string tag)
    {
        var prefab = new GameObject(name) { tag = tag };
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>
    /// A null parent leaves the object at the root of the tree.
    /// </summary>
    static GameObject Make(string name, GameObject parent)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // Sets a field as Unity's loader does, [SerializeField] private ones included.
    static void Set(object target, string field, object value)
    {
        // A field name not declared on the target's own type gives null from GetField, and then
        // SetValue throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
