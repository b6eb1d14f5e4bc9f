// Stands in for the Unity engine's player loop: the frame runner is the stand-in's own, not Unity's API,
// used only by the example and the tests; Time, Input, WaitForSeconds and DefaultExecutionOrder are Unity's.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameRunner
    {
        public static float frameTime = 0.02f;

        //the loaded scene's objects and coroutines; null until a scene is loaded
        internal static List<GameObject> sceneObjects;
        internal static List<Routine> coroutines = new List<Routine>();

        private static float scaledTime = 0;
        private static int frame = 0;

        internal class Routine
        {
            public IEnumerator steps;
            public float resumeAt;
            public int frame;
        }

        //one frame: every Awake not yet run, then every Start, then Update, then the coroutines that are due
        public static void RunFrame()
        {
            frame++;
            scaledTime += Time.deltaTime;
            List<GameObject> scene = sceneObjects;

            foreach (MonoBehaviour behaviour in Behaviours(scene))
            {
                if (behaviour.awoken == false)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
            }

            foreach (MonoBehaviour behaviour in Behaviours(scene))
            {
                if (behaviour.enabled && behaviour.started == false)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }

            foreach (MonoBehaviour behaviour in Behaviours(scene))
            {
                if (behaviour.enabled && behaviour.started)
                    Send(behaviour, "Update");
            }

            List<Routine> running = coroutines;

            foreach (Routine routine in running.ToArray())
            {
                //a scene was loaded: its coroutines ended with it
                if (coroutines != running)
                    break;
                if (routine.frame < frame && scaledTime >= routine.resumeAt && Step(routine) == false)
                    running.Remove(routine);
            }
        }

        //runs frames for that many seconds of real time
        public static void RunSeconds(float seconds)
        {
            int frames = (int)System.Math.Round(seconds / frameTime);

            for (int i = 0; i < frames; i++)
                RunFrame();
        }

        //one frame with the mouse button pressed at that position
        public static void PressMouseButton(Vector3 position)
        {
            Input.mousePosition = position;
            Input.buttonDown = true;
            RunFrame();
            Input.buttonDown = false;
        }

        internal static void StartCoroutine(IEnumerator steps)
        {
            Routine routine = new Routine();
            routine.steps = steps;

            if (Step(routine))
                coroutines.Add(routine);
        }

        //runs a coroutine to its next yield; false once it has ended
        private static bool Step(Routine routine)
        {
            if (routine.steps.MoveNext() == false)
                return false;

            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.resumeAt = scaledTime + (wait != null ? wait.seconds : 0);
            routine.frame = frame;
            return true;
        }

        //the scripts of the scene's active objects in their execution order, while that scene stays loaded
        private static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> scene)
        {
            foreach (MonoBehaviour behaviour in scene.SelectMany(sceneObject => sceneObject.components).OfType<MonoBehaviour>().OrderBy(Order).ToArray())
            {
                if (sceneObjects == scene && behaviour.gameObject.activeSelf)
                    yield return behaviour;
            }
        }

        //a script type's DefaultExecutionOrder, read once
        private static Dictionary<System.Type, int> orders = new Dictionary<System.Type, int>();

        private static int Order(MonoBehaviour behaviour)
        {
            System.Type type = behaviour.GetType();
            int order;

            if (orders.TryGetValue(type, out order) == false)
            {
                DefaultExecutionOrder attribute = (DefaultExecutionOrder)System.Attribute.GetCustomAttribute(type, typeof(DefaultExecutionOrder));
                order = orders[type] = attribute == null ? 0 : attribute.order;
            }

            return order;
        }

        //Awake, Start and Update are found by name, public or not
        private static void Send(MonoBehaviour behaviour, string message)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            MethodInfo method = behaviour.GetType().GetMethod(message, flags, null, System.Type.EmptyTypes, null);

            if (method != null)
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime
        {
            get { return FrameRunner.frameTime * timeScale; }
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool buttonDown = false;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && buttonDown;
        }
    }

    //a script's place in each step of the player loop: lower runs first, 0 by default
    public class DefaultExecutionOrder : System.Attribute
    {
        internal int order;

        public DefaultExecutionOrder(int order)
        {
            this.order = order;
        }
    }

    //waits that much scaled game time
    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
