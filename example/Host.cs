// The console host: the engine's part and no more. It opens the main menu, then plays the scenes
// from commands typed one a line; see README.md.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public static class Host
{
    public static void Main()
    {
        // Parsing and printing go through the invariant culture, so "axis c 0.5" reads as one half
        // and show prints 0.5 on any machine, whatever its decimal separator.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The main menu is built and has run its first frame before the first command is read.
        Scenes.Open("MainMenuScene");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // A bad command (an unknown name, a missing argument, text that does not parse) is
            // reported, and the loop reads on. An exception wrapped by reflection is not caught
            // and ends the host: one thrown inside a method named by call, or inside a script's
            // Awake, Start or Update during a step.
            try
            {
                Run(line.Trim());
            }
            catch (Exception e) when (e is not TargetInvocationException)
            {
                Console.WriteLine("cannot read '" + line + "': " + e.Message);
            }
        }
    }

    /// <summary>
    /// Every command but show acts, then runs one frame.
    /// </summary>
    private static void Run(string line)
    {
        // Each split makes at most two parts. "set NationCreator.nameInput.text New Albion" gives
        // the command, args[0] as the dotted path and args[1] as "New Albion" with its space kept.
        string[] words = line.Split(' ', 2);
        string[] args = words.Length > 1 ? words[1].Split(' ', 2) : new string[0];
        switch (words[0])
        {
            // show returns before the frame step, so looking at a script never advances the game.
            case "show":
                Show(Find(args[0]));
                return;
            case "call":
                // Only the first two parts count: a type name found in the scene, then a public
                // method of it that takes no arguments.
                string[] names = args[0].Split('.');
                Component component = Find(names[0]);
                (component.GetType().GetMethod(names[1], Type.EmptyTypes) ?? throw new ArgumentException("no method " + names[1])).Invoke(component, null);
                break;
            case "set":
                string[] path = args[0].Split('.');
                object target = Find(path[0]);
                // Every middle part is read as a field of the object before it. For
                // NationCreator.nameInput.text the loop fetches the input field, and text is then
                // set on it.
                for (int i = 1; i < path.Length - 1; i++)
                {
                    target = Field(target, path[i]).GetValue(target);
                }
                FieldInfo field = Field(target, path[path.Length - 1]);
                // Convert.ChangeType turns the text into the field's type, so "900" becomes a
                // float; a type it cannot reach throws and is reported.
                field.SetValue(target, Convert.ChangeType(args[1], field.FieldType));
                break;
            case "press":
                Input.keys.Add(Enum.Parse<KeyCode>(args[0]));
                break;
            case "axis":
                Input.axes[args[0]] = float.Parse(args[1]);
                break;
            // Holds mouse button 2 for two frames, first at the origin and then at the given
            // point, then releases it, so the step below runs a third frame with the button up.
            case "drag":
                Input.mousePosition = new Vector3(0, 0, 0);
                Input.buttons.Add(2);
                Engine.Step();
                Input.mousePosition = new Vector3(float.Parse(args[0]), float.Parse(args[1]), 0);
                Engine.Step();
                Input.buttons.Remove(2);
                break;
            case "button":
                // Searches every object, hidden panels included, for the first Button whose own or
                // child Text equals the whole rest of the line, spaces and all.
                Engine.objects.SelectMany(o => o.components.OfType<Button>()).First(b => b.GetComponentInChildren<Text>().text == words[1]).onClick.Invoke();
                break;
            default:
                throw new ArgumentException("no command " + words[0]);
        }
        Engine.Step();
    }

    private static Component Find(string type)
    {
        return Engine.objects.SelectMany(o => o.components).FirstOrDefault(c => c.GetType().Name == type) ?? throw new ArgumentException("no " + type + " in this scene");
    }

    private static FieldInfo Field(object target, string name)
    {
        return target.GetType().GetField(name) ?? throw new ArgumentException("no field " + name);
    }

    private static void Show(Component component)
    {
        foreach (FieldInfo field in component.GetType().GetFields())
        {
            object value = field.GetValue(component);
            if (value is IList list)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    Console.WriteLine(field.Name + "[" + i + "]: " + Text(list[i]));
                }
            }
            else
            {
                Console.WriteLine(field.Name + ": " + Text(value));
            }
        }
        Console.WriteLine("position: " + Text(component.transform.position));
    }

    /// <summary>
    /// Slider, Scrollbar and the input field come before Component, which would also match them but
    /// print only their object name. The last arm lists a struct's fields, so a position prints as
    /// x=5 y=-10 z=0.
    /// </summary>
    private static string Text(object value)
    {
        return value switch
        {
            null => "none",
            GameObject gameObject => gameObject.activeSelf ? "active" : "inactive",
            Slider slider => slider.value.ToString(),
            Scrollbar scrollbar => scrollbar.value.ToString(),
            TMP_InputField input => input.text,
            Component other => other.gameObject.name,
            string or bool or int or float => value.ToString(),
            _ => string.Join(" ", value.GetType().GetFields().Select(f => f.Name + "=" + Text(f.GetValue(value))))
        };
    }
}
