/*
 * Turns one typed line into an action on the headless host. It can hold an input name in
 * Host.pressed for a number of frames, run frames, fire an interactable button's or a named
 * slider's handlers, or list the texts, buttons and sliders that Host currently finds. Each action
 * that changes the scene is followed by Host.Frame or Host.Frames, so its effects run before the
 * next line is read.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine.UI;

/// <summary>
/// The typed commands the start reads: input held for frames, waiting, clicks, slides and a look at the screen.
/// </summary>
public static class Commands
{
    public const string Usage = "commands: press <Fire1|LeftArrow|RightArrow> N, wait N, click <button>, slide <slider> <value>, show\n";

    /// <summary>
    /// Runs one command line and returns what it prints.
    /// </summary>
    public static string Run(string line)
    {
        // Empty entries are dropped, so repeated spaces still give the expected word count: "wait
        // 3" has two words. An empty line has no words and falls through to Usage.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames;
        float value;
        // The input counts as held only between the Add and the Remove around the frames. A name
        // outside the three listed, or a count that is not an integer, falls through to Usage.
        if (word.Length == 3 && word[0] == "press" && Array.IndexOf(new[] { "Fire1", "LeftArrow", "RightArrow" }, word[1]) >= 0 && int.TryParse(word[2], out frames))
        {
            Host.pressed.Add(word[1]);
            Host.Frames(frames);
            Host.pressed.Remove(word[1]);
        }
        else if (word.Length == 2 && word[0] == "wait" && int.TryParse(word[1], out frames))
        {
            Host.Frames(frames);
        }
        else if (word.Length == 2 && word[0] == "click")
        {
            // A button with the right name that is not interactable counts as missing, so clicking
            // a disabled button reports "no active button".
            var button = Host.FindAll<Button>().Find(b => b.name == word[1] && b.interactable);
            if (button == null) return "no active button " + word[1] + "\n";
            button.onClick.Invoke();
            Host.Frame();
        }
        else if (word.Length == 3 && word[0] == "slide" && float.TryParse(word[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            // Unlike click, this lookup ignores whether the control is interactable.
            var slider = Host.FindAll<Slider>().Find(s => s.name == word[1]);
            if (slider == null) return "no active slider " + word[1] + "\n";
            slider.value = value;
            slider.onValueChanged.Invoke(value);
            Host.Frame();
        }
        else if (word.Length == 1 && word[0] == "show")
        {
            var screen = new StringBuilder();
            foreach (var text in Host.FindAll<Text>()) screen.Append(text.name + ": " + text.text + "\n");
            screen.Append("buttons:");
            foreach (var button in Host.FindAll<Button>()) screen.Append(" " + button.name + (button.interactable ? "" : " (off)"));
            screen.Append("\nsliders:");
            foreach (var slider in Host.FindAll<Slider>()) screen.Append(" " + slider.name + " " + slider.value.ToString(CultureInfo.InvariantCulture));
            return screen.Append("\n").ToString();
        }
        else
        {
            return Usage;
        }
        // Actions that succeed print nothing. Only the error messages, show and Usage return text.
        return "";
    }
}
