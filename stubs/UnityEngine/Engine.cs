// Stand-in for the Unity engine: the engine's own part. It holds the scene and the prefabs, runs
// frames (Start, Update, the two OnGUI passes, removal of destroyed objects, level loads), keeps
// the GUI controls as drawn, takes clicks, sends physics messages, makes Instantiate clones and
// gives inspector defaults with blank placeholder art. It does no physics and no rendering.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public class Control
        {
            public string Kind;
            public Rect Rect;
            public string Content;
            public Color Color;

            public override string ToString()
            {
                string line = Kind + " " + Rect + " \"" + Content + "\"";
                return Color.a > 0f ? line + " colour " + Color : line;
            }
        }

        public static readonly List<GameObject> Scene = new List<GameObject>();
        public static readonly List<GameObject> Assets = new List<GameObject>();
        public static readonly List<string> Log = new List<string>();
        public static Action<string> Output = Console.WriteLine;
        public static List<Control> Drawn = new List<Control>();
        internal static int pendingLevel = -1;
        static List<Control> drawing;
        static bool eventPass;
        static bool clicked;
        static float clickX;
        static float clickY;
        static bool held;
        static float holdX;
        static float holdY;
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        public static void Write(string line)
        {
            Log.Add(line);
            if (Output != null) Output(line);
        }

        // The host's own clearing of the scene; a script's LoadLevel ends up here at frame end.
        public static void Load(int level)
        {
            foreach (GameObject obj in Scene) obj.destroyed = true;
            Scene.Clear();
            pendingLevel = -1;
            clicked = false;
            Application.loadedLevel = level;
        }

        public static void Reset()
        {
            Load(0);
            Assets.Clear();
            Log.Clear();
            Drawn = new List<Control>();
        }

        // An asset object: not in the scene, only for Instantiate.
        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        /// <summary>
        /// Only Start, Update and two OnGUI passes are called on scripts. Unity also calls Awake,
        /// FixedUpdate and LateUpdate.
        /// </summary>
        public static void Frame()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject obj in Scene)
            {
                foreach (Component part in obj.components)
                {
                    if (part is MonoBehaviour) scripts.Add((MonoBehaviour)part);
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started) ApplyDefaults(script);
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && Alive(script))
                {
                    script.started = true;
                    Call(script, "Start", null);
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (Alive(script)) Call(script, "Update", null);
            }
            eventPass = true;
            foreach (MonoBehaviour script in scripts)
            {
                if (Alive(script)) Call(script, "OnGUI", null);
            }
            eventPass = false;
            clicked = false;
            drawing = new List<Control>();
            foreach (MonoBehaviour script in scripts)
            {
                if (Alive(script)) Call(script, "OnGUI", null);
            }
            Drawn = drawing;
            drawing = null;
            foreach (GameObject obj in Scene.ToArray())
            {
                if (obj.destroying)
                {
                    obj.destroyed = true;
                    Scene.Remove(obj);
                }
            }
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                Load(level);
                Write("level " + level);
            }
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        // Clicks, in the next frame, the nth control (from 1) drawn last frame with that content.
        public static bool Click(string content, int nth)
        {
            Control control = Drawn.FindAll(c => c.Content == content).ElementAtOrNull(nth);
            if (control == null) return false;
            ClickAt(control.Rect.x + control.Rect.width / 2f, control.Rect.y + control.Rect.height / 2f);
            return true;
        }

        public static void ClickAt(float x, float y)
        {
            clicked = true;
            clickX = x;
            clickY = y;
        }

        // Holds the nth RepeatButton drawn with that content while the given frames run.
        public static bool Hold(string content, int nth, int frames)
        {
            Control control = Drawn.FindAll(c => c.Content == content && c.Kind == "RepeatButton").ElementAtOrNull(nth);
            if (control == null) return false;
            held = true;
            holdX = control.Rect.x + control.Rect.width / 2f;
            holdY = control.Rect.y + control.Rect.height / 2f;
            Run(frames);
            held = false;
            return true;
        }

        // A contact between a and b goes to every script of both, each seeing the other.
        public static void Send(string message, GameObject a, GameObject b)
        {
            // Contacts happen only when sent here, with no check that either object has a collider
            // or a body. In Unity, only the physics engine raises these messages.
            Deliver(message, a, b);
            Deliver(message, b, a);
        }

        static void Deliver(string message, GameObject to, GameObject other)
        {
            object argument;
            if (message.StartsWith("OnCollision"))
            {
                // This Collision2D carries only the other object, unlike Unity's, which also gives
                // contact points and relative velocity.
                argument = new Collision2D { gameObject = other };
            }
            else
            {
                Collider2D collider = new Collider2D();
                collider.owner = other;
                argument = collider;
            }
            foreach (Component part in to.components.ToArray())
            {
                if (part is MonoBehaviour && !to.destroyed) Call(part, message, argument);
            }
        }

        // Script methods are private: they are found by name, as Unity finds them. An exception
        // is logged with its type and message, and the frame goes on.
        static void Call(Component target, string name, object argument)
        {
            Dictionary<string, MethodInfo> known;
            if (!methods.TryGetValue(target.GetType(), out known))
            {
                known = new Dictionary<string, MethodInfo>();
                methods[target.GetType()] = known;
            }
            MethodInfo method;
            if (!known.TryGetValue(name, out method))
            {
                method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                known[name] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // Only the exception's type name and message are logged, with none of the stack
                // trace that Unity's console shows.
                Write(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        static bool Alive(Component part) { return !part.owner.destroying && !part.owner.destroyed; }

        internal static string Content(Texture image) { return image == null ? "" : image.name; }

        internal static void Draw(string kind, Rect position, string content, GUIStyle style)
        {
            if (drawing == null) return;
            Control control = new Control { Kind = kind, Rect = position, Content = content ?? "" };
            if (style != null) control.Color = style.normal.textColor;
            drawing.Add(control);
        }

        // In the event pass the first Button that holds the click point takes it, once; a held
        // RepeatButton is down in every frame. The drawing pass keeps what is drawn.
        internal static bool Button(string kind, Rect position, string content, GUIStyle style)
        {
            if (!eventPass)
            {
                Draw(kind, position, content, style);
                return false;
            }
            if (kind == "RepeatButton") return held && Holds(position, holdX, holdY);
            if (clicked && Holds(position, clickX, clickY))
            {
                clicked = false;
                return true;
            }
            return false;
        }

        static bool Holds(Rect r, float x, float y)
        {
            return x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
        }

        // A copy of the object with its tag, position and components: public fields take the
        // original's values (references to the original or its parts point at the copy's), private
        // fields start as a new component's do.
        internal static GameObject Clone(GameObject original, Vector3 position, float angle, Transform parent)
        {
            // Only the object itself is copied, not its children, unlike Unity, which clones the
            // whole hierarchy.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.transform.position = position;
            copy.transform.angle = angle;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.parent = parent;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            map[original] = copy;
            map[original.transform] = copy.transform;
            List<Component> parts = new List<Component>();
            foreach (Component part in original.components)
            {
                if (part is Transform) continue;
                parts.Add(part);
                map[part] = copy.Attach((Component)Activator.CreateInstance(part.GetType()));
            }
            foreach (Component part in parts)
            {
                foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(map[part], Remap(field.GetValue(part), map));
                }
            }
            return copy;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            object mapped;
            if (map.TryGetValue(value, out mapped)) return mapped;
            Array array = value as Array;
            if (array == null) return value;
            Array copied = (Array)array.Clone();
            for (int i = 0; i < copied.Length; i++) copied.SetValue(Remap(copied.GetValue(i), map), i);
            return copied;
        }

        // What Unity's serializer gives a component before its Start.
        static void ApplyDefaults(Component part)
        {
            foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                object value = field.GetValue(part);
                // Unity leaves an unassigned reference null. Here a null art field gets a
                // placeholder named after the field, and a null AudioSource or Animator field gets
                // a new component on the same object. Art arrays keep their length, and each null
                // slot is filled with a placeholder named like icons[2].
                if (type.IsArray)
                {
                    Array array = (Array)value ?? Array.CreateInstance(type.GetElementType(), 0);
                    for (int i = 0; i < array.Length && IsArt(type.GetElementType()); i++)
                    {
                        if (array.GetValue(i) == null) array.SetValue(Placeholder(type.GetElementType(), field.Name + "[" + i + "]"), i);
                    }
                    field.SetValue(part, array);
                }
                else if (value == null && type == typeof(GUIStyle))
                {
                    field.SetValue(part, new GUIStyle());
                }
                else if (value == null && IsArt(type))
                {
                    field.SetValue(part, Placeholder(type, field.Name));
                }
                else if (value == null && (type == typeof(AudioSource) || type == typeof(Animator)))
                {
                    field.SetValue(part, part.gameObject.AddComponent(type));
                }
            }
        }

        static bool IsArt(Type type) { return typeof(Texture).IsAssignableFrom(type) || type == typeof(AudioClip); }

        static Object Placeholder(Type type, string name)
        {
            Object art = (Object)Activator.CreateInstance(type);
            art.name = name;
            return art;
        }

        static Control ElementAtOrNull(this List<Control> controls, int nth)
        {
            return nth >= 1 && nth <= controls.Count ? controls[nth - 1] : null;
        }
    }
}
