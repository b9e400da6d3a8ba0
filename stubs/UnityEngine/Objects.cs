// Stand-in for the Unity engine (UnityEngine): game objects, components and the transform.
// There is no renderer and no physics: components only keep their state, and the console shows
// each visible change (see Engine).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// In this stub, any non-null reference counts as true. Unity also gives false for an
        /// object that has been destroyed.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        private readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            Engine.Change(this, "active", Line(active), Line(value));
            active = value;
        }

        private string Line(bool value) => name + (value ? " shown" : " hidden");

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// In this stub, a tag that no object carries gives null, even when the tag is not defined.
        /// Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        private bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                Engine.Change(this, "enabled", Line(on), Line(value));
                on = value;
            }
        }

        private string Line(bool value) => $"{gameObject.name} {GetType().Name} {(value ? "on" : "off")}";
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }

    public class Transform : Component
    {
        /// <summary>
        /// In this stub, position is a plain field kept apart from the parent, so moving a parent
        /// leaves its children where they are. In Unity a child follows its parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        public Transform root => parent == null ? this : parent.root;
        public Vector3 eulerAngles => rotation.eulerAngles;

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            if (d.x != 0 || d.y != 0 || d.z != 0)
                rotation = Quaternion.Euler(-Mathf.Degrees(MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z))), Mathf.Degrees(MathF.Atan2(d.x, d.z)), 0);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class MeshRenderer : Behaviour { }
    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    /// <summary>Plays clips by name; there are no clip assets here, so any clip plays.</summary>
    public class Animation : Behaviour
    {
        public string clip;

        public bool Play(string animation)
        {
            Engine.Change(this, "clip", $"{gameObject.name} plays {clip}", $"{gameObject.name} plays {animation}");
            clip = animation;
            return true;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collision(GameObject body) { gameObject = body; }
    }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI { }
