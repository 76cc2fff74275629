// Stand-in for the Unity engine: objects, components and transforms, as far as the game's scripts use them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, == is not overloaded here, so a destroyed object does not compare equal to
    /// null.
    /// </summary>
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            var copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            // The clone is always made active here. Unity keeps the original's active state, so
            // cloning an inactive prefab in Unity gives an inactive clone.
            copy.SetActive(true);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in map.Values.OfType<Component>())
            {
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var v = f.GetValue(c);
                        if (v != null && map.TryGetValue(v, out var inner))
                        {
                            f.SetValue(c, inner);
                        }
                    }
                }
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            go.SetActive(original.activeSelf);
            map[original] = go;
            foreach (var c in original.components)
            {
                var copy = c.CopyTo(go);
                map[c] = copy;
                if (c is Transform)
                {
                    go.components[0] = go.transform = (Transform)copy;
                    go.transform._parent = null;
                    go.transform.children = new List<Transform>();
                    go.transform.SetParent(parent, false);
                }
                else
                {
                    go.components.Add(copy);
                }
            }
            foreach (var child in original.transform.children)
            {
                Copy(child.gameObject, go.transform, map);
            }
            return go;
        }

        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                // Destroying a component removes its whole GameObject in this stub, while Unity's
                // Destroy on a component removes only that component.
                Engine.destroys.Add(obj as GameObject ?? ((Component)obj).gameObject);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool kept, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here; Unity also sends OnEnable and OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            if (c is Transform t)
            {
                t.localPosition = transform.localPosition;
                t.SetParent(transform.parent, false);
                transform.SetParent(null, false);
                components[0] = transform = t;
            }
            else
            {
                components.Add(c);
            }
            return c;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// A method that no behaviour has is silently skipped here, while Unity's default
        /// RequireReceiver option logs an error.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Invoke(b, methodName);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CopyTo(GameObject go)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = go;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component CopyTo(GameObject go)
        {
            var c = (MonoBehaviour)base.CopyTo(go);
            c.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 euler;
        internal Transform _parent;
        internal List<Transform> children = new List<Transform>();

        public Transform parent => _parent;

        public Vector3 position
        {
            // Position only adds parent offsets and ignores parent rotation and scale, both of
            // which Unity applies.
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public Vector3 localEulerAngles
        {
            get => euler;
            set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(_parent == null ? euler : _parent.rotation.eulerAngles + euler);
            set => localEulerAngles = _parent == null ? value.eulerAngles : value.eulerAngles - _parent.rotation.eulerAngles;
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        internal void SetParent(Transform p, bool keepWorld)
        {
            var pos = position;
            var rot = rotation;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (keepWorld)
            {
                position = pos;
                rotation = rot;
            }
        }

        static float Wrap(float a)
        {
            a %= 360;
            return a < 0 ? a + 360 : a;
        }
    }

    public class RectTransform : Transform
    {
    }
}
