using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's scene as a player would, with typed keys.</summary>
public static class Play
{
    public static void Select(params KeyCode[] keys)
    {
        Scene.Build();
        Host.Frame();
        foreach (KeyCode key in keys) Key(key);
    }

    public static void Key(KeyCode key)
    {
        Host.Press(key);
        Host.Frame();
    }

    /// <summary>Claims the keys, saves them with Space, counts down and lets the characters land.</summary>
    public static void Match(params KeyCode[] keys)
    {
        Select(keys);
        Key(KeyCode.Space);
        Host.Frame();
        Key(KeyCode.Space);
        Host.Run(4.5f);
    }

    /// <summary>The text of a label on screen, or null if it is hidden.</summary>
    public static string Label(string name)
    {
        Text label = GameObject.Find(name)?.GetComponent<Text>();
        return label != null && label.enabled ? label.text : null;
    }

    public static PlayerMove Character(PlayersList player)
        => Host.Live<PlayerMove>().FirstOrDefault(move => move.GetComponent<PlayerSelect>().Player == player);

    public static AudioSource Audio => GameObject.Find("UI").GetComponent<AudioSource>();

    public static string[] Sounds()
    {
        string[] sounds = Audio.played?.Select(clip => clip.name).ToArray() ?? new string[0];
        Audio.played?.Clear();
        return sounds;
    }

    public static T Field<T>(object target, string name)
        => (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
}
