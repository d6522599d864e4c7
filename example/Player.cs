using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.Native.PInvoke;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part for the scene: loads it, calls Start once and Update every frame on
/// each active behaviour, reloads it when a level is asked for, and carries out typed commands.
/// </summary>
public class Player
{
    readonly Func<float> clock;
    readonly Action pause;
    readonly TextWriter output;

    /// <summary>clock gives the seconds since the start; pause lets one frame's time go by.</summary>
    public Player(Func<float> clock, Action pause, TextWriter output)
    {
        this.clock = clock;
        this.pause = pause;
        this.output = output;
        Time.time = clock();
        Time.deltaTime = 0f;
        Host.levelToLoad = -1;
    }

    public GameObject Controller { get; private set; }

    /// <summary>Throws the scene away, builds it again and calls Start.</summary>
    public void Load()
    {
        Host.roots.Clear();
        Controller = Scene.Build();
        Send("Start");
    }

    /// <summary>Waits out a frame, then runs it: a level asked for is loaded first, so its Start comes before this Update.</summary>
    public void Step()
    {
        pause();
        float now = clock();
        Time.deltaTime = now - Time.time;
        Time.time = now;
        if (Host.levelToLoad >= 0) {
            Host.levelToLoad = -1;
            Load();
        }
        Send("Update");
    }

    /// <summary>Carries out one typed command; false for quit.</summary>
    public bool Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : null;
        if (words[0] == "quit") {
            return false;
        }
        Guard(line, () => {
            switch (words[0]) {
                case "":
                    break;
                case "wait":
                    float end = clock() + float.Parse(argument, CultureInfo.InvariantCulture);
                    while (clock() < end) {
                        Step();
                    }
                    break;
                case "show":
                    Show();
                    break;
                case "press":
                    Press(argument);
                    break;
                case "capture":
                    Capture(argument);
                    break;
                default:
                    Call(words[0], argument);
                    break;
            }
        });
        return true;
    }

    /// <summary>Behaviour.Method [argument]: that public handler of the behaviour on _GameController.</summary>
    void Call(string name, string argument)
    {
        string[] parts = name.Split('.');
        Component behaviour = Controller.GetComponents<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == parts[0]);
        MethodInfo method = parts.Length == 2 ? behaviour?.GetType().GetMethod(parts[1]) : null;
        if (method == null) {
            output.WriteLine("no such command: " + name);
            return;
        }
        object[] arguments = method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        method.Invoke(behaviour, arguments);
    }

    /// <summary>Clicks the active, interactable button whose label reads so.</summary>
    void Press(string label)
    {
        Button button = Host.ActiveObjects().Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && b.interactable && b.gameObject.GetComponentInChildren<Text>()?.text == label);
        if (button == null) {
            output.WriteLine("no button to press reads " + label);
            return;
        }
        button.onClick.Invoke();
    }

    /// <summary>
    /// Prints the screen: texts, part-filled bars, tints, sprites, buttons that can't be pressed and
    /// sounds playing; an active object with none of these and no active child, by its path alone.
    /// </summary>
    void Show()
    {
        foreach (GameObject shown in Host.ActiveObjects()) {
            string path = PathOf(shown);
            Text text = shown.GetComponent<Text>();
            Image image = shown.GetComponent<Image>();
            Button button = shown.GetComponent<Button>();
            AudioSource sound = shown.GetComponent<AudioSource>();
            int lines = 0;
            Action<string> print = line => { output.WriteLine(path + line); lines++; };
            if (text != null) {
                print(": " + text.text);
            }
            if (image != null && image.fillAmount < 1f) {
                print(" filled " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            }
            if (image != null && !image.color.Equals(Color.white)) {
                Color c = image.color;
                print(" tinted " + string.Join(" ", new[] { c.r, c.g, c.b, c.a }.Select(v => v.ToString("0.00", CultureInfo.InvariantCulture))));
            }
            if (image != null && image.sprite != null) {
                print(" shows " + image.sprite.name);
            }
            if (button != null && !button.interactable) {
                print(" can't be pressed");
            }
            if (sound != null && sound.isPlaying) {
                print(" is playing");
            }
            if (lines == 0 && sound == null && !shown.transform.Cast<Transform>().Any(child => child.gameObject.activeSelf)) {
                print("");
            }
        }
    }

    /// <summary>Plays the caller of the Play Games wrapper, with a response of that status or none.</summary>
    void Capture(string status)
    {
        IntPtr pointer = status == "none" ? IntPtr.Zero
            : VideoManager.VideoManager_GetCaptureCapabilitiesResponse_Create((CommonErrorStatus.ResponseStatus)int.Parse(status), "video capture");
        GetCaptureCapabilitiesResponse response = GetCaptureCapabilitiesResponse.FromPointer(pointer);
        if (response == null) {
            output.WriteLine("no response came back");
            return;
        }
        output.WriteLine("status " + response.GetStatus() + ", succeeded " + response.RequestSucceeded() + ", capabilities " + (response.GetData() != null ? "given" : "none"));
        response.Dispose();
    }

    /// <summary>Calls the method of that name on each active behaviour, as Unity sends Start and Update.</summary>
    void Send(string message)
    {
        foreach (MonoBehaviour behaviour in Host.ActiveObjects().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray()) {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null) {
                Guard(behaviour.GetType().Name + "." + message, () => method.Invoke(behaviour, null));
            }
        }
    }

    /// <summary>An exception is printed and the game goes on, as in Unity's player.</summary>
    void Guard(string what, Action action)
    {
        try {
            action();
        } catch (Exception e) {
            Exception cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
            output.WriteLine(cause.GetType().Name + " in " + what + ": " + cause.Message);
        }
    }

    static string PathOf(GameObject shown)
    {
        return shown.transform.parent == null ? shown.name : PathOf(shown.transform.parent.gameObject) + "/" + shown.name;
    }
}
