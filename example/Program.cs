// The start: builds the scene, then runs frames and typed commands, one a line, until the input ends.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Every frame Program drives advances by this step, so wait converts seconds to frames at 60
    /// per second.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    public static void Main()
    {
        Scene.Build();
        Engine.Frame(FrameTime);
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Run(string line)
    {
        // At most two parts, the command and the rest: "tap 1 2" gives "tap" and "1 2"; a blank
        // line gives none.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        // A missing argument, an unparsable number or an on/off name that Find does not match
        // throws, and is printed below rather than ending input.
        try
        {
            if (words.Length == 0)
                return;
            string[] args = words.Length > 1 ? words[1].Split(' ') : new string[0];
            // "wait 0.5" gives Math.Round(30) = 30 frames; a value rounding to 0 or below runs
            // none.
            if (words[0] == "wait")
                for (int frames = (int)Math.Round(float.Parse(args[0], CultureInfo.InvariantCulture) * 60); frames > 0; frames--)
                    Engine.Frame(FrameTime);
            else if (words[0] == "tap")
            {
                Engine.Tap(float.Parse(args[0], CultureInfo.InvariantCulture), float.Parse(args[1], CultureInfo.InvariantCulture));
                Engine.Frame(FrameTime);
            }
            else if (words[0] == "on" || words[0] == "off")
                Engine.all.Find(o => o.name == words[1]).SetActive(words[0] == "on");
            else if (words[0] == "screen")
                Console.Write(Engine.Render());
            else if (!Call(words[0], words.Length > 1 ? words[1] : null))
                Console.WriteLine("unknown command: " + line);
        }
        catch (Exception e)
        {
            // Invoke wraps a script's exception in TargetInvocationException, so the inner one
            // carries the script's own message.
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
    }

    /// <summary>
    /// Uses the first public instance member named name on a script of an active object, in
    /// Engine.all order: a method taking 0 parameters without arg or 1 with it is invoked, else a
    /// property is printed (no arg) or set from arg. False when nothing matched.
    /// </summary>
    static bool Call(string name, string arg)
    {
        // Iterates a copy, so objects the invoked code adds or removes don't disturb the loop.
        foreach (GameObject obj in Engine.all.ToArray())
            if (obj.activeInHierarchy)
                foreach (MonoBehaviour script in obj.GetComponents<MonoBehaviour>())
                {
                    MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance);
                    PropertyInfo property = script.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                    // Convert.ChangeType turns the text into the parameter type, e.g. "3" into int
                    // 3, using invariant number formats.
                    if (method != null && method.GetParameters().Length == (arg == null ? 0 : 1))
                        method.Invoke(script, arg == null ? null : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
                    else if (property != null && arg == null)
                        Console.WriteLine(property.GetValue(script));
                    else if (property != null)
                        property.SetValue(script, Convert.ChangeType(arg, property.PropertyType, CultureInfo.InvariantCulture));
                    else
                        continue;
                    // Stops at the first match, so other scripts with that member are untouched.
                    return true;
                }
        return false;
    }
}
