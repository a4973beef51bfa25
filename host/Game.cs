// The host's part of the engine: starts the game at scene 0, passes on the player's clicks, keys,
// sliders, toggles and contacts, runs the frames, and prints the screen and the saved prefs.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Drives Engine from text: each command becomes one input for the scripts, and action commands
/// then run one frame so the scripts react before the next line is read.
/// </summary>
public class Game
{
    readonly Action<string> output;

    public Game(string prefsFile, Action<string> output)
    {
        this.output = output;
        // Reset must come first, since it clears registered scenes and reopens PlayerPrefs in
        // memory. LoadScene only builds and wakes scene 0; the Frame after it runs its Start and
        // first Update.
        Engine.Reset();
        Engine.log = output;
        PlayerPrefs.Open(prefsFile);
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Frame();
    }

    public bool Over { get { return Engine.quit; } }

    /// <summary>The game ends: Unity writes PlayerPrefs on quitting.</summary>
    public void End() { PlayerPrefs.Save(); }

    /// <summary>
    /// One command: click OBJECT METHOD [ARGUMENT], key escape, slide OBJECT VALUE, toggle OBJECT on|off,
    /// hit OBJECT OTHER, enter OBJECT OTHER, wait SECONDS, screen, prefs, quit.
    /// </summary>
    public void Run(string line)
    {
        // Repeated spaces collapse into one. A command with too few words throws
        // IndexOutOfRangeException, which is reported below as an unknown command.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        try
        {
            switch (word[0])
            {
                // SetActive belongs to the GameObject, not to a script, so it is called directly.
                case "click" when word[2] == "SetActive":
                    Find(word[1]).SetActive(bool.Parse(word[3]));
                    break;
                case "click":
                    // Words after the method are rejoined as one string: "click X M a b" sends "a
                    // b".
                    Find(word[1]).SendMessage(word[2], word.Length > 3 ? string.Join(" ", word.Skip(3)) : null);
                    break;
                case "key" when word[1] == "escape":
                    Engine.Press(KeyCode.Escape);
                    break;
                case "slide":
                    Find(word[1]).GetComponent<Slider>().value = float.Parse(word[2], CultureInfo.InvariantCulture);
                    break;
                case "toggle":
                    var toggle = Find(word[1]);
                    // Any word but "on" means off. The listener recorded by Scenes gets the same
                    // bool: "toggle soundToggle off" sends MenuSound_click(false) to Main_Menu.
                    toggle.GetComponent<Toggle>().isOn = word[2] == "on";
                    if (Scenes.toggles.TryGetValue(toggle, out var listener)) listener.target.SendMessage(listener.method, word[2] == "on");
                    break;
                case "hit":
                    // Both sides get a Collision naming the other, as one contact reaches both
                    // bodies.
                    Find(word[1]).SendMessage("OnCollisionEnter", new Collision(Find(word[2])), SendMessageOptions.DontRequireReceiver);
                    Find(word[2]).SendMessage("OnCollisionEnter", new Collision(Find(word[1])), SendMessageOptions.DontRequireReceiver);
                    break;
                case "enter":
                    GameObject a = Find(word[1]), b = Find(word[2]);
                    // The first object is moved onto the second, then each side receives the
                    // other's Collider, which is added when missing.
                    a.transform.position = b.transform.position;
                    a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>() ?? b.AddComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
                    b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>() ?? a.AddComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
                    break;
                case "wait":
                    // Seconds become frames of 0.02: "wait 1.5" runs 75 frames. Game time grows by
                    // step times Time.timeScale, and the return skips the extra frame below.
                    var frames = (int)Math.Round(double.Parse(word[1], CultureInfo.InvariantCulture) / Engine.step);
                    for (int i = 0; i < frames && !Over; i++) Engine.Frame();
                    return;
                case "screen":
                    Screen();
                    return;
                case "prefs":
                    foreach (var pref in PlayerPrefs.All) output(pref.Key + " = " + pref.Value);
                    return;
                case "quit":
                    Application.Quit();
                    return;
                default:
                    output("unknown command: " + line);
                    return;
            }
            // One frame after each action lets Update see a pressed key, and it runs due Invokes
            // and any requested scene load.
            Engine.Frame();
        }
        catch (ArgumentException e)
        {
            output(e.Message);
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            output("unknown command: " + line);
        }
    }

    GameObject Find(string name)
    {
        // GameObject.Find sees only active objects, so a panel that starts hidden, such as
        // store_obj, is reported here until it is shown.
        return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
    }

    /// <summary>The active objects with their texts and values, then the ads on screen.</summary>
    void Screen()
    {
        foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var sound = go.GetComponent<AudioSource>();
            // An object with an AudioSource is listed only while it plays unmuted.
            if (sound != null && (!sound.isPlaying || sound.mute)) continue;
            var line = go.name;
            var text = go.GetComponent<Text>();
            if (text != null && text.enabled && text.text != "") line += " \"" + text.text + "\"";
            var slider = go.GetComponent<Slider>();
            if (slider != null) line += " = " + slider.value.ToString(CultureInfo.InvariantCulture);
            var toggle = go.GetComponent<Toggle>();
            if (toggle != null) line += toggle.isOn ? " [on]" : " [off]";
            if (sound != null) line += " (playing)";
            output(line);
        }
        if (Advertisement.banner != null) output("ad on screen: banner at the " + Advertisement.banner);
        if (Advertisement.interstitial != null) output("ad on screen: interstitial " + Advertisement.interstitial);
    }
}
