using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state (the scene, PlayerPrefs, Time) is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game in the example's scene, on a clock that moves only as frames run.</summary>
public class Game
{
    public float now;
    public readonly StringWriter output = new StringWriter();
    public readonly Player player;

    /// <summary>Starts the game, from a fresh save unless the test has set one up.</summary>
    public Game(bool freshSave = true)
    {
        if (freshSave) {
            PlayerPrefs.DeleteAll();
        }
        player = new Player(() => now, () => now += 1f / 30f, output);
        player.Load();
    }

    /// <summary>Starts the game from a save that holds just these keys.</summary>
    public static Game From(params (string key, object value)[] saved)
    {
        PlayerPrefs.DeleteAll();
        foreach ((string key, object value) in saved) {
            if (value is int i) { PlayerPrefs.SetInt(key, i); } else if (value is float f) { PlayerPrefs.SetFloat(key, f); } else { PlayerPrefs.SetString(key, (string)value); }
        }
        return new Game(false);
    }

    /// <summary>A saved time, as the game writes it, that many seconds ago.</summary>
    public static string Ago(double seconds) => DateTime.UtcNow.AddSeconds(-seconds).ToBinary().ToString();

    public MainGame Main => player.Controller.GetComponent<MainGame>();

    public void Do(params string[] commands)
    {
        foreach (string command in commands) {
            player.Command(command);
        }
    }

    /// <summary>Sends a hero on one of its quests from the quest board, as the player does.</summary>
    public void StartQuest(string hero, int quest)
    {
        Do("QuestBehavior.ToggleQuestPanel", "QuestBehavior.SelectAHero " + hero, "QuestBehavior.ToggleQuestDetailUI " + quest, "QuestBehavior.DoQuest");
    }

    /// <summary>An object by its path from an active root, such as "Fighter_Group/Level".</summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        GameObject found = GameObject.Find(names[0]);
        foreach (string name in names.Skip(1)) {
            found = found.transform.Cast<Transform>().First(t => t.name == name).gameObject;
        }
        return found;
    }

    public static string Text(string path) => Find(path).GetComponent<Text>().text;

    public static float Fill(string path) => Find(path).GetComponent<Image>().fillAmount;

    public BaseHero Hero(string name) => Main.getHero(name);

    public QuestBehavior Quests => player.Controller.GetComponent<QuestBehavior>();
}
