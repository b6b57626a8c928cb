/*
 * Drives one built screen for the host. The constructor wakes the root and runs frames. Each Touch
 * echoes a line and routes it either to the named control or, on the settings screen, to a
 * reflected static method. It then runs frames until coroutines settle and prints the tree again.
 * SceneManager.Loaded is counted before each touch, so only a single-mode load made by that touch
 * ends the run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A screen as its scene was built: activated as a scene load does, run frame by frame, taking the
/// player's touches one line at a time and printing what it shows after each.
/// </summary>
public class GameScreen
{
    public readonly GameObject root;
    readonly bool callsSettings;
    readonly TextWriter output;

    /// <summary>True once a touch loaded a scene in place of this one.</summary>
    public bool Ended { get; private set; }

    public GameScreen(GameObject root, bool callsSettings, TextWriter output)
    {
        this.root = root;
        this.callsSettings = callsSettings;
        this.output = output;
        // Activating the inactive root wakes its scripts. RunUntilIdle then gives them Start and
        // keeps running frames while coroutines wait, so the first print shows the settled screen.
        root.SetActive(true);
        Engine.RunUntilIdle();
        Print();
    }

    /// <summary>
    /// A button's name clicks it; a slider's name and a value drags it; "offline" and "online" switch
    /// the device's network. On the settings screen a line calls a public static method of
    /// RALVENIXGameConstants with its arguments.
    /// </summary>
    public void Touch(string line)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || Ended)
            return;
        output.WriteLine("> " + line.Trim());
        // Only loads appended after this count, by the action or the frames it sets off, are
        // checked below.
        int loads = SceneManager.Loaded.Count;
        string said = Act(words);
        if (said != null)
            output.WriteLine(said);
        Engine.RunUntilIdle();
        // A single-mode load has already cleared the scene's objects, so nothing is printed;
        // additive loads leave the screen running.
        if (SceneManager.Loaded.Skip(loads).Any(load => load.Value == LoadSceneMode.Single))
        {
            Ended = true;
            output.WriteLine("The loaded scene replaced this screen; the run ends.");
            return;
        }
        Print();
    }

    string Act(string[] words)
    {
        if (words[0] == "offline" || words[0] == "online")
        {
            Application.internetReachability = words[0] == "offline" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
            return "The device is " + words[0] + ".";
        }
        if (callsSettings)
            return Call(words);
        // All includes inactive objects, so a button in a hidden panel is found and reported as
        // hidden rather than missing. With repeated names, the first in depth-first order wins.
        var go = All(root).FirstOrDefault(g => g.name == words[0] && g.GetComponent<Selectable>() != null);
        if (go == null)
            return "There is no button or slider named " + words[0] + " on this screen.";
        var slider = go.GetComponent<Slider>();
        float to = 0f;
        // Sliders need a number in invariant form, e.g. "ColorSlider 0.5"; "0,5" fails to parse.
        // Extra words after a button's name are ignored.
        if (slider != null && (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out to)))
            return "Drag " + words[0] + " to a value, e.g. \"" + words[0] + " 2.5\".";
        bool taken = slider != null ? slider.Drag(to) : go.GetComponent<Button>().Click();
        // A false result means the control refused the input; an object inactive anywhere up the
        // tree is called hidden, otherwise disabled.
        return taken ? null : words[0] + " is " + (go.activeInHierarchy ? "disabled" : "hidden") + "; nothing changes.";
    }

    static string Call(string[] words)
    {
        var method = typeof(RALVENIXGameConstants).GetMethod(words[0], BindingFlags.Public | BindingFlags.Static);
        if (method == null)
            return "RALVENIXGameConstants has no public static method " + words[0] + ".";
        var parameters = method.GetParameters();
        if (parameters.Length != words.Length - 1)
            return words[0] + " takes " + parameters.Length + " argument(s).";
        try
        {
            // Words convert positionally to each parameter's type with invariant culture. A void
            // method gives null, so its reply ends after "returns".
            object[] args = parameters.Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            return words[0] + " returns " + method.Invoke(null, args);
        }
        catch (FormatException)
        {
            return "The arguments of " + words[0] + " are not " + string.Join(", ", parameters.Select(p => p.ParameterType.Name)) + ".";
        }
        catch (TargetInvocationException e)
        {
            // The called method's own exception is unwrapped and logged, which records it in
            // Engine.Exceptions and prints it; returning null adds no second reply.
            Debug.LogException(e.InnerException);
            return null;
        }
    }

    /// <summary>Prints each object with what it shows: texts, buttons, sliders, sprites, colours.</summary>
    public void Print()
    {
        output.WriteLine("== " + root.name + " ==");
        Describe(root, 0);
    }

    void Describe(GameObject go, int depth)
    {
        // An inactive object prints as its name and "hidden", without children. Null phrases are
        // dropped, so an object with nothing to show prints its name alone.
        var parts = go.activeSelf ? go.GetComponents<Component>().Select(Part).Where(p => p != null).ToList() : new List<string> { "hidden" };
        output.WriteLine(new string(' ', 2 * depth) + go.name + (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
        if (go.activeSelf)
            foreach (Transform child in go.transform)
                Describe(child.gameObject, depth + 1);
    }

    static string Part(Component component)
    {
        switch (component)
        {
            case Text text:
                return "\"" + text.text + "\"" + (IsWhite(text.color) ? "" : " in " + text.color);
            case Selectable control:
                // Up to three decimals, invariant: 0.5 prints "0.5", 1/3 "0.333", 2 "2".
                return (control is Slider slider ? "slider at " + slider.value.ToString("0.###", CultureInfo.InvariantCulture) : "button")
                    + (control.interactable ? "" : " (disabled)");
            case Image image:
                return image.sprite != null ? "sprite " + image.sprite.name : IsWhite(image.color) ? null : "colour " + image.color;
            case Animator animator:
                return animator.state == null ? null : "plays " + animator.state;
            case Cars car:
                return "car " + car.carName;
            case Renderer body:
                return "body " + body.material.color;
            default:
                return null;
        }
    }

    static bool IsWhite(Color color)
    {
        // Exact comparison: a channel off by any amount, alpha included, counts as coloured.
        return color.r == 1f && color.g == 1f && color.b == 1f && color.a == 1f;
    }

    public static IEnumerable<GameObject> All(GameObject go)
    {
        yield return go;
        foreach (Transform child in go.transform)
            foreach (var each in All(child.gameObject))
                yield return each;
    }
}
