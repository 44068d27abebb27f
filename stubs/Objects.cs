// Stand-in for Unity's scene objects and components (Unity itself is not rebuilt here): only the members
// that the game's scripts call, plus the few that the host needs to build a scene and show it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Unity makes a destroyed object compare equal to null; here only this flag changes, and
        /// == still sees a live reference.
        /// </summary>
        internal bool destroyed;

        // Copies the object with its components' values and its children; the copy is active in the scene.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Copy(original as GameObject, null);
            copy.transform.position = position;
            return copy as T;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.components.Clear();
            foreach (Component c in original.components)
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                if (clone is Transform t)
                {
                    copy.transform = t;
                    t.children = new List<Transform>();
                    t.parent = null;
                    t.SetParent(parent);
                }
                if (clone is MonoBehaviour b)
                    b.awoken = b.started = b.wasEnabled = false;
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Only GameObjects are destroyed here, and at once; Unity also destroys components and
            // puts destruction off until the end of the current frame.
            if (obj is GameObject go && !go.destroyed)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    Destroy(child.gameObject);
                go.destroyed = true;
                go.transform.SetParent(null);
                Engine.objects.Remove(go);
            }
        }

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            foreach (Type t in components.Where(t => t != typeof(RectTransform)))
                AddComponent(t);
            Engine.objects.Add(this);
        }

        public Transform transform { get; internal set; }

        public GameObject gameObject => this;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // As in Unity, hiding an object stops the coroutines of the scripts on it and below it for good.
        public void SetActive(bool value)
        {
            active = value;
            if (!value)
                Engine.StopCoroutines(c => !c.owner.gameObject.activeInHierarchy);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // Active scene objects only; null when there is none.
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// Any tag string is accepted and an unmatched one gives null; Unity throws when the tag is
        /// not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain world position: unlike Unity, moving a parent leaves its children where they
        /// are.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; internal set; }

        public IEnumerable<Transform> Children => children;

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, wasEnabled;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName) => Engine.StopCoroutine(this, methodName);

        public void StopAllCoroutines() => Engine.StopCoroutines(c => c.owner == this);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(transform.position.x + (p.x - Screen.width / 2f) * UnitsPerPixel,
            transform.position.y + (p.y - Screen.height / 2f) * UnitsPerPixel, transform.position.z + p.z);

        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(Screen.width / 2f + (p.x - transform.position.x) / UnitsPerPixel,
            Screen.height / 2f + (p.y - transform.position.y) / UnitsPerPixel, p.z - transform.position.z);
    }

    public class Canvas : Behaviour
    {
    }

    // A blank placeholder image with a name.
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    // Plays nothing: reports what would sound, and keeps the volume.
    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Report("sound: " + gameObject.name + (volume > 0f ? "" : " (muted)"));
        }

        public void Stop()
        {
            isPlaying = false;
            Engine.Report("sound stopped: " + gameObject.name);
        }

        public void PlayOneShot(AudioClip clip) => Engine.Report("sound: " + clip.name + (volume > 0f ? "" : " (muted)"));
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Transform transform { get; internal set; }

        public static implicit operator bool(RaycastHit2D hit) => hit.transform != null;
    }

    public static class Physics2D
    {
        // The newest active collider under the point.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored: only boxes containing the origin count, sized without
            // scale or offset, and the newest object wins. Unity casts a ray along the direction
            // and returns the first collider it meets.
            GameObject hit = Engine.objects.LastOrDefault(o => o.activeInHierarchy && o.GetComponent<BoxCollider2D>() is BoxCollider2D box
                && Math.Abs(origin.x - o.transform.position.x) <= box.size.x / 2 && Math.Abs(origin.y - o.transform.position.y) <= box.size.y / 2);
            return new RaycastHit2D { transform = hit?.transform };
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
        public static Color black => new Color(0, 0, 0);
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
    }
}
