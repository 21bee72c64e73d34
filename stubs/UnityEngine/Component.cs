// Stand-in for the Unity engine: components (Component, MonoBehaviour, Transform, AudioSource,
// Animator, Collider2D), with only the members that src/ calls.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        internal override bool Gone { get { return owner == null || owner.destroyed; } }
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) { Debug.Log(message); }
    }

    // World position and turn about z are kept; a parent does not carry its children along.
    public class Transform : Component
    {
        Transform parentTransform;
        internal float angle;

        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        public Quaternion rotation { get { return Quaternion.FromAngle(angle); } set { angle = value.Angle(); } }

        public Quaternion localRotation
        {
            get { return Quaternion.FromAngle(parentTransform == null ? angle : angle - parentTransform.angle); }
        }

        // Setting the parent keeps the world position, which is what is stored.
        public Transform parent { get { return parentTransform; } set { parentTransform = value; } }

        public void Translate(float x, float y, float z)
        {
            double turn = angle * Math.PI / 180.0;
            float cos = (float)Math.Cos(turn);
            float sin = (float)Math.Sin(turn);
            position = position + new Vector3(x * cos - y * sin, x * sin + y * cos, z);
        }

        public void Translate(Vector3 by) { Translate(by.x, by.y, by.z); }
        public void Rotate(float x, float y, float z) { angle = (angle + z) % 360f; }
        public void Rotate(Vector3 by) { Rotate(by.x, by.y, by.z); }

        public void SetPositionAndRotation(Vector3 newPosition, Quaternion newRotation)
        {
            position = newPosition;
            rotation = newRotation;
        }
    }

    // Setting a clip stops playback; Play starts it, and it plays until the clip changes.
    public class AudioSource : Behaviour
    {
        AudioClip current;

        public AudioClip clip { get { return current; } set { current = value; isPlaying = false; } }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    // Nothing is animated here: a parameter set has no effect.
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
    }

    public class Collider2D : Behaviour { }
}
