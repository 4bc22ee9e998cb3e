/*
 * Runs the game from text lines: after building the scene and running one frame it prints a
 * snapshot, then for each line of standard input it presses the named keys for one frame, runs the
 * given seconds and prints another. A snapshot lists the non-empty texts, the opacity of any
 * visible image, each character's position and facing, the lives of the players in play, the
 * ground profile and the audio asked for since the last snapshot. Private fields of game scripts
 * are read by reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds the scene, then reads lines of keys from standard input, runs the
/// frames and prints what the screen shows and what was played.
/// </summary>
public class Program
{
    static void Main()
    {
        Scene.Build();
        // This first frame runs the Start methods, so the first snapshot shows the scene after
        // them.
        Host.Frame();
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var keys = new List<KeyCode>();
            // Defaults to 0.1 s, six frames at 60 per second; if a line holds several numbers, the
            // last one wins.
            float seconds = 0.1f;
            foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // Numbers are tried first, so a word such as 2 sets seconds and never names a key;
                // key names ignore case.
                if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) seconds = s;
                else if (Enum.TryParse(word, true, out KeyCode key)) keys.Add(key);
                else Console.WriteLine("unknown key: " + word);
            }
            if (keys.Count > 0)
            {
                // The keys get a frame of their own, which runs before the seconds and is added to
                // them.
                Host.Press(keys.ToArray());
                Host.Frame();
            }
            Host.Run(seconds);
            Console.WriteLine(Screen());
        }
    }

    static string Screen()
    {
        var screen = new List<string> { $"--- {Time.time:0.00} s" };
        foreach (Text text in Host.Live<Text>().Where(t => t.text != ""))
            screen.Add($"{text.gameObject.name}: {text.text.Replace("\n", " / ")}");
        foreach (Image image in Host.Live<Image>().Where(i => i.color.a > 0))
            screen.Add($"{image.gameObject.name}: black at {image.color.a:0.00}");
        foreach (PlayerSelect character in Host.Live<PlayerSelect>())
        {
            var anim = (Transform)Field(character.GetComponent<PlayerMove>(), "anim");
            screen.Add($"{character.Player} at {(Vector2)character.transform.position} facing {(anim.eulerAngles.y == 180 ? "left" : "right")}");
        }
        // Only the first numberOfPlayers controllers are listed, two if the preference is unset.
        int players = PlayerPrefs.GetInt("numberOfPlayers", 2);
        List<PlayerController> controllers = Host.Live<PlayerController>();
        if (controllers.Count > 0)
            screen.Add("lives: " + string.Join(", ", controllers.Take(players).Select(p => $"{p.Player} {Field(p, "Lifes")}")));
        List<GroundTile> tiles = Host.Live<GroundTile>();
        if (tiles.Count > 0)
            screen.Add("ground: " + string.Concat(tiles.Select(t => t.transform.localPosition.y > 0 ? '^' : '_')));
        foreach (AudioSource audio in Host.Live<AudioSource>())
        {
            if (audio.isPlaying) screen.Add($"music: {audio.clip.name} at volume {audio.volume:0.00}");
            if (audio.played?.Count > 0) screen.Add("sounds: " + string.Join(", ", audio.played.Select(c => c.name)));
            // Cleared after each snapshot, so the next one shows only the sounds asked for since.
            audio.played?.Clear();
        }
        return string.Join(Environment.NewLine, screen);
    }

    /// <summary>
    /// Finds only fields declared on the runtime type itself, since GetField does not return
    /// private fields of base classes; a missing name gives null and then throws.
    /// </summary>
    static object Field(object target, string name)
        => target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
}
