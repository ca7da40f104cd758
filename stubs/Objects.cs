// Stand-in for the Unity engine (UnityEngine): objects, components and the transform
// hierarchy, with just the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object target)
        {
            return !ReferenceEquals(target, null) && !target.destroyed;
        }

        // Copies the object and its components' fields into the scene as "name(Clone)".
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, and any other Object fails the cast, whereas
            // Unity also accepts a component and clones its whole object. Only the object's own
            // components are copied, their field values set as they stand, and no children come
            // with it, while Unity clones the whole hierarchy.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in source.components)
            {
                Component clone = (Component)Activator.CreateInstance(component.GetType());
                for (Type type = component.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
                    foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                        | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                        field.SetValue(clone, field.GetValue(component));
                copy.Attach(clone);
            }
            return copy;
        }

        /// <summary>
        /// The object leaves the scene at once, whereas Unity delays the actual destruction until
        /// after the current update loop.
        /// </summary>
        public static void Destroy(Object target)
        {
            if (target is GameObject)
                ((GameObject)target).Remove();
            else if (!ReferenceEquals(target, null))
                target.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(gameObject => gameObject.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Engine.Added(component);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
                if (component is T)
                    return component as T;
            return null;
        }

        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
                Engine.Call(component, methodName);
        }

        internal void Remove()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Remove();
            transform.parent = null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Position and rotation are kept relative to the parent; the world values are worked out from them.
    public class Transform : Component
    {
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class LineRenderer : Renderer
    {
        public bool useWorldSpace = true;
        public Vector3[] positions = new Vector3[0];
        public float startWidth;
        public float endWidth;
        public Color startColor;
        public Color endColor;

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetVertexCount(int count)
        {
            Array.Resize(ref positions, count);
        }

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
    }

    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader in this stub, where Unity gives null for a shader it cannot
        /// find.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class AudioClip : Object
    {
    }

    // There is no sound device: Play prints the clip it plays.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            if (clip)
                Engine.output.WriteLine("sound: " + clip.name);
        }
    }

    public static class Resources
    {
        public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>
        /// Any file the path matches comes back as an AudioClip named after the path's last part,
        /// unlike Unity, which loads the asset as its own type.
        /// </summary>
        public static Object Load(string path)
        {
            string directory = Path.GetDirectoryName(Path.Combine(folder, path));
            string name = Path.GetFileName(path);
            if (!Directory.Exists(directory) || Directory.GetFiles(directory, name + ".*").Length == 0)
                return null;
            return new AudioClip { name = name };
        }
    }

    public class TextAsset : Object
    {
        public string text;

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public class Texture2D : Object
    {
    }

    public class GUISkin : Object
    {
    }
}
