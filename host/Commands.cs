// The player's part that a person plays: a button's OnClick, an inspector or physics input, a key, a trigger,
// time passing, and what the screen shows. Each command returns what it prints.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// The wait command turns seconds into whole frames of this length: wait 0.5 gives 0.5 / (1/30)
    /// = 15 frames, wait 0.02 rounds 0.6 up to 1 frame, and wait 0.01 rounds 0.3 down to none.
    /// </summary>
    public const float FrameSeconds = 1 / 30f;

    public static string Run(string line)
    {
        // A missing word makes an index throw, and the catch below turns it into an "error:" line
        // rather than ending the run.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                // The words are: the object name, the method name, then one string per parameter.
                case "click": return Click(Find(words[1]), words[2], words.Skip(3).ToArray());
                case "set": return Set(Find(words[1]), words[2], words[3]);
                case "get": return $"{words[1]}.{words[2]} = {Show(Member(Find(words[1]), words[2], out var owner).GetValue(owner))}";
                // The first name is the object receiving the trigger; the second must carry a
                // Collider.
                case "trigger": PlayerLoop.Trigger(Find(words[1]), Find(words[2]).GetComponent<Collider>() ?? throw new ArgumentException(words[2] + " has no Collider")); return "";
                // Parsing is case-sensitive, so an unknown or miscased key name becomes an error.
                case "key": PlayerLoop.HoldKey(Enum.Parse<KeyCode>(words[1])); return "";
                case "wait":
                    for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameSeconds); i > 0; i--) PlayerLoop.Frame(FrameSeconds);
                    return "";
                case "show": return string.Join("\n", words.Skip(1).Select(w => ShowObject(Find(w))));
                case "prefs": return string.Join("\n", PlayerPrefs.values.Select(p => $"{p.Key} = {p.Value}"));
                case "scene": return SceneManager.GetActiveScene().name;
                default: return "error: no command " + words[0];
            }
        }
        catch (Exception e)
        {
            return "error: " + e.Message;
        }
    }

    /// <summary>
    /// Inactive objects are found too; with duplicate names, the first in PlayerLoop.objects wins.
    /// </summary>
    static GameObject Find(string name) =>
        PlayerLoop.objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name);

    /// <summary>
    /// Components are searched in order, and the first public method matching both name and
    /// argument count is run. An exception inside the method goes to PlayerLoop.Report and the
    /// command still returns "", while a bad argument conversion reaches Run's catch.
    /// </summary>
    static string Click(GameObject target, string method, string[] args)
    {
        // Refused because, as its message says, a completed purchase calls it and nothing is
        // bought here.
        if (method == "UnclockAllJobs") return "error: UnclockAllJobs is what a completed purchase calls; nothing is bought here";
        foreach (var component in target.components)
        {
            var m = component.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) continue;
            // Strings are converted with the invariant culture, so "1.5" becomes 1.5f and "true" a
            // bool. Types without IConvertible, such as enums, throw InvalidCastException.
            object[] values = m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            try { m.Invoke(component, values); }
            catch (TargetInvocationException e) { PlayerLoop.Report(e.InnerException, component, method); }
            return "";
        }
        throw new ArgumentException($"no method {method} with {args.Length} arguments on {target.name}");
    }

    static string Set(GameObject target, string member, string value)
    {
        var info = Member(target, member, out var owner);
        // A property with no setter throws here, which Run reports as an error.
        info.SetValue(owner, Convert.ChangeType(value, info.Type, CultureInfo.InvariantCulture));
        return "";
    }

    record Accessor(Type Type, Func<object, object> GetValue, Action<object, object> SetValue);

    /// <summary>
    /// Returns on the first component with the member, checking fields before properties. For a
    /// static member, owner is passed but ignored.
    /// </summary>
    static Accessor Member(GameObject target, string member, out Component owner)
    {
        const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        foreach (var component in target.components)
        {
            owner = component;
            if (component.GetType().GetField(member, flags) is FieldInfo f) return new Accessor(f.FieldType, f.GetValue, f.SetValue);
            if (component.GetType().GetProperty(member, flags) is PropertyInfo p) return new Accessor(p.PropertyType, p.GetValue, p.SetValue);
        }
        throw new ArgumentException($"no member {member} on {target.name}");
    }

    /// <summary>
    /// The string case must precede IEnumerable, or a string would print as its characters joined
    /// by commas. Invariant formatting keeps 0.5 from printing as 0,5, and an array of lights
    /// prints as their names.
    /// </summary>
    static string Show(object value) => value switch
    {
        null => "null",
        string s => s,
        UnityEngine.Object o => o.name,
        IEnumerable items => string.Join(", ", items.Cast<object>().Select(Show)),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString(),
    };

    static string ShowObject(GameObject g)
    {
        // Uses activeInHierarchy, so a child under an inactive parent shows as inactive.
        string line = g.name + ": " + (g.activeInHierarchy ? "active" : "inactive");
        foreach (var c in g.components)
        {
            if (c is Text t) line += $" text=\"{t.text}\"";
            if (c is Slider s) line += $" value={Show(s.value)}/{Show(s.maxValue)}";
            if (c is Button b) line += $" interactable={(b.interactable ? "true" : "false")}";
            // Reports whether the Image is enabled, not which sprite it shows.
            if (c is Image i) line += " image=" + (i.enabled ? "on" : "off");
        }
        return line;
    }
}
