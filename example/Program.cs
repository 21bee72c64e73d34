// The example: a console host that does Unity's part for the scripts of src/. It builds a scene's
// objects, sets their inspector fields, runs frames on the engine stand-in, clicks the on-screen
// buttons and reports contacts, from commands read one a line (see the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        // float.Parse and the float-to-text conversion in Vector3 and Rect ToString follow the
        // current culture. Fixing it to invariant makes "1.5" parse and print with a dot on any
        // machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        string script = null;
        for (int i = 0; i < args.Length; i++)
        {
            // "--data" followed by a directory sets the save path. Every other argument is taken
            // as the command script, and the last one wins. A trailing "--data" with nothing after
            // it becomes the script path.
            if (args[i] == "--data" && i + 1 < args.Length) Application.persistentDataPath = args[++i];
            else script = args[i];
        }
        // Makes the save directory before any script can write into it. A directory that already
        // exists is left as it is.
        Directory.CreateDirectory(Application.persistentDataPath);
        // With no script argument, commands come from standard input until it ends.
        TextReader input = script == null ? Console.In : new StreamReader(script);
        string line;
        while ((line = input.ReadLine()) != null)
        {
            List<string> words = Words(line);
            if (words.Count == 0) continue;
            // An exception from a command is printed with the trimmed line, and the loop goes on
            // to the next line. This includes a missing word that sends w[n] out of range. Main
            // returns 0 either way.
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + line.Trim() + ": " + e.Message);
            }
        }
        return 0;
    }

    // Words split at spaces; "double quotes" keep a name with spaces whole; # starts a comment.
    static List<string> Words(string line)
    {
        List<string> words = new List<string>();
        string word = null;
        bool quoted = false;
        foreach (char c in line)
        {
            // A quote toggles quoting and makes sure a word exists. So "" gives an empty word, and
            // a"b c"d gives the single word ab cd. The quotes themselves are dropped.
            if (c == '"') { quoted = !quoted; word = word ?? ""; continue; }
            // Only an unquoted # ends the line, so a # inside quotes stays part of the word.
            if (!quoted && c == '#') break;
            if (!quoted && char.IsWhiteSpace(c))
            {
                if (word != null) words.Add(word);
                word = null;
                continue;
            }
            word = (word ?? "") + c;
        }
        if (word != null) words.Add(word);
        return words;
    }

    static void Run(List<string> w)
    {
        switch (w[0])
        {
            case "level": Engine.Load(int.Parse(w[1])); break;
            // The tag word is optional and defaults to "Untagged". The GameObject constructor puts
            // the object in the scene list at once.
            case "object": new GameObject(w[1]).tag = w.Count > 2 ? w[2] : "Untagged"; break;
            case "prefab": Engine.Prefab(w[1]).tag = w.Count > 2 ? w[2] : "Untagged"; break;
            case "add": Find(w[1]).AddComponent(TypeNamed(w[2])); break;
            // Everything after the path is joined back with single spaces. Unquoted runs of spaces
            // collapse, while a quoted "Big  Door" keeps both of its spaces.
            case "set": Set(w[1], string.Join(" ", w.GetRange(2, w.Count - 2))); break;
            // Only x and y are given; z is kept from the object's current position.
            case "at": Find(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), Find(w[1]).transform.position.z); break;
            case "child": Find(w[1]).transform.parent = Find(w[2]).transform; break;
            case "frames": Engine.Run(int.Parse(w[1])); break;
            // The optional number picks the nth matching control, counting from 1. A click only
            // records a point, and nothing reacts until a frames command runs the next frame.
            case "click": Check(Engine.Click(w[1], w.Count > 2 ? int.Parse(w[2]) : 1), w[1]); break;
            // hold always takes the first matching RepeatButton and runs the given frames itself,
            // so no frames command is needed after it.
            case "hold": Check(Engine.Hold(w[1], 1, int.Parse(w[2])), w[1]); break;
            // The contact commands differ only in the message name. The first object's scripts
            // receive the message before the second's.
            case "touch": Engine.Send("OnCollisionEnter2D", Find(w[1]), Find(w[2])); break;
            case "stay": Engine.Send("OnCollisionStay2D", Find(w[1]), Find(w[2])); break;
            case "untouch": Engine.Send("OnCollisionExit2D", Find(w[1]), Find(w[2])); break;
            case "enter": Engine.Send("OnTriggerEnter2D", Find(w[1]), Find(w[2])); break;
            case "leave": Engine.Send("OnTriggerExit2D", Find(w[1]), Find(w[2])); break;
            case "show": foreach (Engine.Control control in Engine.Drawn) Console.WriteLine(control); break;
            case "get": Get(w[1]); break;
            default: throw new ArgumentException("unknown command");
        }
    }

    static void Check(bool done, string label)
    {
        if (!done) throw new ArgumentException("no control drawn last frame as " + label);
    }

    // The newest living scene object of that name, else the prefab.
    static GameObject Find(string name)
    {
        // The search runs from the end, so the object made last wins when names repeat. The !=
        // test uses the engine's equality: an object already destroyed is skipped, but one only
        // marked for destruction this frame is still found.
        for (int i = Engine.Scene.Count - 1; i >= 0; i--)
        {
            if (Engine.Scene[i].name == name && Engine.Scene[i] != null) return Engine.Scene[i];
        }
        // Prefabs are searched only when no scene object has the name. Clones are named with
        // "(Clone)" added, so they do not shadow their prefab.
        for (int i = Engine.Assets.Count - 1; i >= 0; i--)
        {
            if (Engine.Assets[i].name == name) return Engine.Assets[i];
        }
        throw new ArgumentException("no object " + name);
    }

    static Type TypeNamed(string name)
    {
        // Script types are looked up by full name in the assembly that holds menu. Engine types
        // are then tried by short name with "UnityEngine." put in front, so "AudioSource" gives
        // UnityEngine.AudioSource.
        Type type = typeof(menu).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name);
        if (type == null) throw new ArgumentException("no component type " + name);
        return type;
    }

    // NAME.TYPE.FIELD or NAME.TYPE.FIELD[i]: the component and the field.
    static object Target(string path, out FieldInfo field, out int index)
    {
        // For "Door.menu.items[2]", last is the dot before items[2] and middle is the dot before
        // menu. That gives object Door, component type menu, field items and index 2. Only the
        // last two dots are split on, so the object name may itself contain dots.
        int last = path.LastIndexOf('.');
        int middle = path.LastIndexOf('.', last - 1);
        string name = path.Substring(last + 1);
        index = -1;
        if (name.EndsWith("]"))
        {
            index = int.Parse(name.Substring(name.IndexOf('[') + 1).TrimEnd(']'));
            name = name.Substring(0, name.IndexOf('['));
        }
        // GetComponent returns the first component that is an instance of the type, so naming a
        // base type also matches a subclass.
        Component part = Find(path.Substring(0, middle)).GetComponent(TypeNamed(path.Substring(middle + 1, last - middle - 1)));
        if (part == null) throw new ArgumentException("no such component on " + path.Substring(0, middle));
        // GetField with no binding flags finds only public fields, inherited public ones included.
        field = part.GetType().GetField(name);
        if (field == null) throw new ArgumentException("no public field " + name);
        return part;
    }

    static void Set(string path, string text)
    {
        FieldInfo field;
        int index;
        object part = Target(path, out field, out index);
        if (index < 0)
        {
            field.SetValue(part, Value(field.FieldType, text));
            return;
        }
        Type element = field.FieldType.GetElementType();
        // A null array counts as empty. An index past the end grows a copy to index + 1: length 2
        // and index 4 give length 5, with items 2 and 3 left at their default (null or 0). The new
        // array is then stored back in the field.
        Array array = (Array)field.GetValue(part) ?? Array.CreateInstance(element, 0);
        if (index >= array.Length)
        {
            Array grown = Array.CreateInstance(element, index + 1);
            Array.Copy(array, grown, array.Length);
            array = grown;
        }
        array.SetValue(Value(element, text), index);
        field.SetValue(part, array);
    }

    static object Value(Type type, string text)
    {
        if (type == typeof(int)) return int.Parse(text);
        if (type == typeof(float)) return float.Parse(text);
        if (type == typeof(bool)) return bool.Parse(text);
        if (type == typeof(string)) return text;
        // A GameObject value is resolved through Find, with or without a leading @, so it may name
        // a scene object or a prefab.
        if (type == typeof(GameObject)) return Find(text.TrimStart('@'));
        if (typeof(UnityEngine.Object).IsAssignableFrom(type))
        {
            // Art is a blank placeholder named by the text.
            UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance(type);
            art.name = text;
            return art;
        }
        throw new ArgumentException("cannot set a " + type.Name);
    }

    static void Get(string path)
    {
        if (path.IndexOf('.') < 0)
        {
            Transform place = Find(path).transform;
            // The rotation is printed as its z and w parts; for a 90 degree turn both are about
            // 0.7071.
            Console.WriteLine(path + " at " + place.position + " turned " + place.rotation.z + " " + place.rotation.w);
            return;
        }
        FieldInfo field;
        int index;
        object part = Target(path, out field, out index);
        object value = field.GetValue(part);
        // An index past the array's end throws here, and Main reports it.
        if (index >= 0) value = ((Array)value).GetValue(index);
        Console.WriteLine(path + " = " + Show(value));
    }

    static string Show(object value)
    {
        // Arrays print as bracketed lists, with each element passed through Show again. Engine
        // objects print as their name through Object.ToString.
        if (value is Array)
        {
            List<string> items = new List<string>();
            foreach (object item in (Array)value) items.Add(Show(item));
            return "[" + string.Join(", ", items) + "]";
        }
        return value == null ? "null" : value.ToString();
    }
}
