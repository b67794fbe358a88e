// The host's part that Unity plays in the game: it loads the scenes built in Scenes.cs and plays them
// from typed commands, one a line, until the input ends or the application quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the loaded scenes from console commands. Only wait and key advance frames. The other
/// commands change the scene in place, and their effects play out at the next wait or key.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds of game time per frame. wait divides its seconds by this, so "wait 1" runs 20 frames
    /// and "wait 0.02" (0.4, rounded to 0) runs none.
    /// </summary>
    public const float Step = 0.05f;

    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene(0);
        string line;
        // Quitted is tested before each read, so once a command quits the application no further
        // input is read. Only FormatException and InvalidCastException from parsing are caught and
        // reported; any other exception leaves Main.
        while (!Engine.Quitted && (line = Console.ReadLine()) != null)
        {
            try { Run(line.Trim()); }
            catch (Exception e) when (e is FormatException || e is InvalidCastException) { Console.WriteLine("Not a value in: " + line); }
        }
    }

    /// <summary>
    /// shoot and set take the object name from the raw line, between the command and the last
    /// space, so names may hold spaces: "shoot Big Zombie 25" gives "Big Zombie" and damage 25. The
    /// offsets 6 and 4 rely on the line starting with the command and a space, which Main's Trim
    /// gives; extra spaces are trimmed off the name. show takes everything after its command.
    /// </summary>
    public static void Run(string line)
    {
        // At most four words are made, and the fourth keeps the rest of the line, so "click Menu
        // SetLevel 3 extra" passes "3 extra" as one argument. Empty entries are dropped, so
        // repeated spaces make no empty words.
        string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault();
        if (command == null)
            return;
        if (command == "wait" && words.Length == 2)
        {
            // The frame count is the seconds divided by Step and rounded, and it is re-evaluated
            // each pass. The loop also stops early once a frame quits the application.
            for (int i = 0; i < Math.Round(Number(words[1]) / Step) && !Engine.Quitted; i++)
                Engine.Frame(Step);
        }
        else if (command == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
        {
            // Engine.Frame turns the queued key into the down key in the first frame and into the
            // up key in the second, so scripts see both the press and the release.
            Engine.Press(key);
            Engine.Frame(Step);
            Engine.Frame(Step);
        }
        else if (command == "click" && words.Length >= 3)
            Click(words[1], words[2], words.Length > 3 ? words[3] : null);
        else if (command == "move" && words.Length == 4 && Find("FPS Player") is GameObject player)
            player.transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
        else if (command == "shoot" && words.Length >= 3)
            Shoot(line.Substring(6, line.LastIndexOf(' ') - 6).Trim(), Number(line.Substring(line.LastIndexOf(' '))));
        else if (command == "set" && words.Length >= 3)
            Set(line.Substring(4, line.LastIndexOf(' ') - 4).Trim(), line.Substring(line.LastIndexOf(' ') + 1));
        else if (command == "show" && words.Length >= 2)
            Show(line.Substring(5).Trim());
        else
            Console.WriteLine("Unknown command: " + line);
    }

    /// <summary>
    /// Uses the invariant culture, so the decimal point is always "." whatever the machine's
    /// locale. Bad text throws FormatException, which Main reports.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    /// <summary>
    /// GameObject.Find sees only objects active in the hierarchy, so an inactive panel is reported
    /// missing here, though show still lists it.
    /// </summary>
    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (!found)
            Console.WriteLine("No active object named " + name);
        return found;
    }

    /// <summary>
    /// Picks the first component, in attach order, with a public method of that name. The method
    /// must take no parameter when argument is null and exactly one otherwise; overloads are told
    /// apart only by that count. The argument text is converted to the parameter's type, e.g. "3"
    /// to int, before the call.
    /// </summary>
    static void Click(string objectName, string methodName, string argument)
    {
        GameObject target = Find(objectName);
        if (!target)
            return;
        foreach (Component c in target.GetComponents<Component>())
        {
            MethodInfo method = c.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (argument == null ? 0 : 1));
            if (method == null)
                continue;
            // A failed conversion throws here, before anything is invoked, and Main reports it if
            // it is a FormatException or InvalidCastException.
            object[] args = argument == null ? null : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            try
            {
                // An exception thrown by the invoked method arrives wrapped in
                // TargetInvocationException. The inner exception is printed, so play continues.
                object result = method.Invoke(c, args);
                if (method.ReturnType != typeof(void))
                    Console.WriteLine(methodName + " returned " + Describe(result));
            }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
            // Stops after the first matching component even if it threw, so a later component with
            // the same method is never called.
            return;
        }
        Console.WriteLine("No method " + methodName + " on " + objectName);
    }

    static void Set(string objectName, string value)
    {
        GameObject target = Find(objectName);
        if (!target)
            return;
        // A slider is checked before a toggle, so an object with both gets only its slider set.
        // Toggles take "true" or "false" in any letter case through bool.Parse.
        if (target.GetComponent<Slider>())
            target.GetComponent<Slider>().value = Number(value);
        else if (target.GetComponent<Toggle>())
            target.GetComponent<Toggle>().isOn = bool.Parse(value);
        else
            Console.WriteLine(objectName + " has no slider or toggle");
    }

    static void Shoot(string objectName, float damage)
    {
        // Both lookups run before the check, so a missing target and a missing player are each
        // reported.
        GameObject target = Find(objectName), player = Find("FPS Player");
        if (!target || !player)
            return;
        if (!target.GetComponent<CharacterDamage>())
        {
            Console.WriteLine(objectName + " cannot be hurt");
            return;
        }
        // The direction points from the player to the target. The player's position is passed as
        // the hit point and its transform as the attacker.
        Vector3 direction = (target.transform.position - player.transform.position).normalized;
        target.GetComponent<CharacterDamage>().ApplyDamage(damage, direction, player.transform.position, player.transform, true, false);
    }

    static void Show(string objectName)
    {
        // Searches Engine.AllObjects rather than GameObject.Find, so inactive objects and every
        // object sharing the name are listed.
        var found = Engine.AllObjects.Where(o => o.name == objectName).ToList();
        if (found.Count == 0)
            Console.WriteLine("No object named " + objectName);
        foreach (GameObject o in found)
        {
            Console.WriteLine(o.name + (o.transform.parent ? " in " + o.transform.parent.name : "") + (o.activeInHierarchy ? ": active" : ": inactive") + " at " + o.transform.position);
            foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                // Lists public instance fields only, including inherited ones such as
                // Behaviour.enabled; properties are not shown.
                var fields = c.GetType().GetFields().Where(f => !f.IsStatic).Select(f => f.Name + " = " + Describe(f.GetValue(c)));
                Console.WriteLine("  " + c.GetType().Name + ": " + (c is Animator ? c.ToString() : string.Join(", ", fields)));
            }
        }
    }

    /// <summary>
    /// Unity objects print by name, or as "none" once destroyed, since their bool conversion is
    /// then false. A plain null does not match the Unity object case and falls through to
    /// Convert.ToString, which gives an empty string. Arrays print only their length, e.g. "[11]".
    /// </summary>
    static string Describe(object value)
    {
        if (value is UnityEngine.Object o)
            return o ? o.name : "none";
        if (value is Array a)
            return "[" + a.Length + "]";
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
