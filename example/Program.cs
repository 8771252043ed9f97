// The host: starts the game at MainMenu and does the engine's part, one command a line from standard input.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    const string Help = "commands: frames [N], press KEY, release KEY, click OBJECT METHOD [N], touch OBJECT OTHER, leave OBJECT OTHER, show OBJECT, list [OBJECT], load SCENE";

    public static void Main()
    {
        Scenes.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped so repeated spaces make no empty words; a blank line gives
            // no words and is skipped below.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0)
                {
                    Run(words);
                }
            }
            catch (Exception e)
            {
                // An exception from a command, including one thrown by game code it calls, is
                // reported with the line, and reading goes on with the next line.
                Console.WriteLine("can't follow '" + line + "': " + e.Message);
            }
        }
    }

    static void Run(string[] words)
    {
        string command = words[0];
        // A missing count means one frame, so 'frames' steps 1 and 'frames 5' steps 5; a count
        // that doesn't parse, as in 'frames x', fails this test and ends at the help message.
        if (command == "frames" && (words.Length == 1 || int.TryParse(words[1], out _)))
        {
            Engine.Step(words.Length == 1 ? 1 : int.Parse(words[1]));
        }
        else if ((command == "press" || command == "release") && words.Length == 2)
        {
            (command == "press" ? (Action<string>)Engine.Press : Engine.Release)(words[1]);
        }
        else if (command == "click" && (words.Length == 3 || words.Length == 4))
        {
            GameObject o = Find(words[1]);
            // Find has already reported an unknown name, so the null check only stops the send;
            // the optional fourth word goes to the method as a string argument, otherwise null.
            o?.SendMessage(words[2], words.Length == 4 ? words[3] : null);
        }
        else if ((command == "touch" || command == "leave") && words.Length == 3)
        {
            Touch(command == "touch", Find(words[1]), Find(words[2]));
        }
        else if (command == "show" && words.Length == 2)
        {
            Show(Find(words[1]));
        }
        else if (command == "list" && words.Length <= 2)
        {
            GameObject parent = words.Length == 1 ? null : Find(words[1]);
            // A name Find can't resolve lists nothing; with no name the parent stays null and List
            // shows the root objects.
            if (words.Length == 1 || parent != null)
            {
                List(parent);
            }
        }
        else if (command == "load" && words.Length == 2)
        {
            Engine.Open(words[1]);
        }
        else
        {
            Console.WriteLine("can't follow '" + string.Join(" ", words) + "': " + Help);
        }
    }

    // a name or a tag; NAME#k the k-th object of that name
    public static GameObject Find(string text)
    {
        // 'Ball#2' splits into Ball and 2 and skips one match to give the second Ball; 'Ball' and
        // 'Ball#x' use k = 1. A count past the matches gives null without trying tags, because
        // tags are only tried when the text has no '#'.
        string[] parts = text.Split('#');
        int k = parts.Length == 2 && int.TryParse(parts[1], out int n) ? n : 1;
        GameObject found = Engine.SceneObjects.Where(o => o.name == parts[0]).Skip(k - 1).FirstOrDefault()
            ?? (parts.Length == 1 ? Engine.SceneObjects.FirstOrDefault(o => o.tag == text) : null);
        if (found == null)
        {
            Console.WriteLine("no object " + text);
        }
        return found;
    }

    public static void Touch(bool meet, GameObject o, GameObject other)
    {
        if (o == null || other == null)
        {
            return;
        }
        Collider mine = o.GetComponent<Collider>();
        Collider theirs = other.GetComponent<Collider>();
        if (mine == null || theirs == null || !mine.enabled || !theirs.enabled || !o.activeInHierarchy || !other.activeInHierarchy)
        {
            Console.WriteLine("no touch: both need an active object with a collider that is on");
            return;
        }
        // Only o receives these messages, so notifying both sides takes a second command with the
        // objects swapped.
        if (meet)
        {
            // Both the collision and the trigger message are sent, so a handler of either kind
            // reacts; DontRequireReceiver keeps an object without such a method from raising an
            // error.
            o.SendMessage("OnCollisionEnter", new Collision(other), SendMessageOptions.DontRequireReceiver);
            o.SendMessage("OnTriggerEnter", theirs, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            o.SendMessage("OnCollisionExit", new Collision(other), SendMessageOptions.DontRequireReceiver);
            o.SendMessage("OnTriggerExit", theirs, SendMessageOptions.DontRequireReceiver);
        }
    }

    static void Show(GameObject o)
    {
        if (o == null)
        {
            return;
        }
        Console.WriteLine(Describe(o) + " tag " + o.tag + (o.activeSelf ? " active" : " inactive"));
        // In Unity the first component of every GameObject is its Transform, left out here because
        // Describe already printed its values.
        foreach (Component c in o.GetComponents<Component>().Skip(1))
        {
            string fields = string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Select(f => f.Name + "=" + Format(f.GetValue(c))));
            Console.WriteLine("  " + c.GetType().Name + ": " + fields);
        }
    }

    static void List(GameObject parent)
    {
        Console.WriteLine("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        // Only direct children match; with a null parent this compares against null and so picks
        // the root objects.
        foreach (GameObject o in Engine.SceneObjects.Where(o => o.transform.parent == parent?.transform))
        {
            Console.WriteLine("  " + Describe(o) + (o.activeInHierarchy ? "" : " (inactive)"));
        }
    }

    static string Describe(GameObject o)
    {
        return o.name + " at " + o.transform.position + " rotation " + o.transform.eulerAngles + " scale " + o.transform.localScale;
    }

    static string Format(object value)
    {
        if (value is UnityEngine.Object o)
        {
            // The bool conversion of a Unity object is false once it is destroyed, so such a
            // reference prints null instead of its name.
            return o ? o.name : "null";
        }
        // Strings are enumerable as characters, so they are kept out; an int array {1, 2} prints
        // as [1 2], and nested collections recurse.
        if (value is IEnumerable items && !(value is string))
        {
            return "[" + string.Join(" ", items.Cast<object>().Select(Format)) + "]";
        }
        // Invariant culture prints decimals as 1.5 whatever the machine's locale.
        return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
