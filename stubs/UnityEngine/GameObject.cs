// Stands in for the Unity engine: its objects, components and GameObjects, with no hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        //clones a GameObject, or a component's GameObject and returns the clone's component of that type
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.tag = source.tag;
            clone.SetActive(source.activeSelf);
            clone.transform.position = position;

            // Components are copied member by member, so their reference fields still point at the
            // original's objects, and the clone's scripts wake on the next frame. Unity remaps
            // references within the copy and runs Awake during Instantiate.
            foreach (Component component in source.components)
                clone.components.Add(component.CloneTo(clone));

            if (original is GameObject)
                return clone;
            return clone.GetComponent(original.GetType());
        }

        public static void Destroy(Object obj)
        {
            // In this stub only a GameObject leaves the scene, and it leaves at once. Unity also
            // destroys components and does so after the current Update.
            FrameRunner.sceneObjects.Remove(obj as GameObject);
        }

        //the active objects of the loaded scene of that type, GameObjects or components
        public static Object[] FindObjectsOfType(System.Type type)
        {
            List<Object> found = new List<Object>();

            foreach (GameObject sceneObject in FrameRunner.sceneObjects)
            {
                if (sceneObject.activeSelf == false)
                    continue;
                if (type.IsInstanceOfType(sceneObject))
                    found.Add(sceneObject);
                found.AddRange(sceneObject.components.FindAll(type.IsInstanceOfType));
            }

            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        internal Component CloneTo(GameObject owner)
        {
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            return clone;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken = false;
        internal bool started = false;

        public void StartCoroutine(IEnumerator routine)
        {
            FrameRunner.StartCoroutine(routine);
        }
    }

    //no hierarchy: position and localPosition are one vector
    public class Transform : Component
    {
        public Vector3 position;

        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();
        private bool active = true;

        //joins the loaded scene; made while none is loaded, it is an asset such as a prefab
        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;

            if (FrameRunner.sceneObjects != null)
                FrameRunner.sceneObjects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public Component GetComponent(string type)
        {
            return components.Find(component => component.GetType().Name == type);
        }

        public Component GetComponent(System.Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag on no object gives null here. Unity throws for a tag that is not defined in
            // its tag manager.
            return FrameRunner.sceneObjects.Find(sceneObject => sceneObject.active && sceneObject.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return FrameRunner.sceneObjects.FindAll(sceneObject => sceneObject.active && sceneObject.tag == tag).ToArray();
        }
    }
}
