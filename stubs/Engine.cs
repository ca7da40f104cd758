// Stand-in for the Unity engine's host side (not a Unity API): it holds the loaded scene,
// builds scenes that the host registers, runs Awake, Start, Update, coroutines and OnGUI
// frame by frame on a game clock, and takes Application.LoadLevel after the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static float frameTime = 1f / 60f;
        public static float time;
        public static TextWriter output = Console.Out;
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string loadedScene;
        public static bool quit;
        internal static string pendingScene;
        internal static List<GameObject> objects = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool loading;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resumeAt;
        }

        public static GameObject[] sceneObjects
        {
            get { return objects.ToArray(); }
        }

        public static void LoadScene(string name)
        {
            foreach (GameObject gameObject in objects.ToArray())
                gameObject.destroyed = true;
            objects.Clear();
            routines.Clear();
            pendingScene = null;
            loadedScene = name;
            loading = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (MonoBehaviour behaviour in Behaviours())
                Call(behaviour, "Awake");
        }

        // A blank object kept out of the scene, as a prefab is.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started)
                    Call(behaviour, "Update");
            foreach (Routine routine in routines.ToArray())
                if (routine.resumeAt <= time + frameTime / 2 && routines.Contains(routine))
                    Step(routine);
            GUI.BeginFrame();
            // OnGUI runs once a frame here, after the coroutines, whereas Unity calls it once for
            // each GUI event, several times a frame.
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started)
                    Call(behaviour, "OnGUI");
            time += frameTime;
            if (pendingScene != null)
                LoadScene(pendingScene);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (routine.owner.gameObject.destroyed || !routine.steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds, including a nested coroutine or
            // WaitForEndOfFrame, just resumes one frame later, whereas Unity waits for what that
            // object stands for.
            routine.resumeAt = time + (wait != null ? wait.seconds : frameTime);
        }

        internal static void Added(Component component)
        {
            if (!loading && component is MonoBehaviour && objects.Contains(component.gameObject))
                Call(component, "Awake");
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects.ToArray())
                foreach (Component component in gameObject.components)
                    if (component is MonoBehaviour)
                        behaviours.Add((MonoBehaviour)component);
            return behaviours;
        }

        // Calls a message method (Awake, Update, initMe...) where the component has one;
        // an exception is printed and the frame goes on, as in Unity.
        internal static void Call(Component component, string methodName)
        {
            if (component.gameObject.destroyed)
                return;
            string key = component.GetType().FullName + "." + methodName;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
                methods[key] = method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
                return;
            try
            {
                method.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                output.WriteLine("Exception in " + component.GetType().Name + "." + methodName + ": " + e.InnerException);
            }
        }
    }
}
