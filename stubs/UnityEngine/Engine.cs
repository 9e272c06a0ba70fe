// Stand-in for the Unity engine (a host these machines lack): the frame loop, coroutines and the
// serializer's fill. Not part of Unity's API: the host runs frames and clears the scene through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;

        /// <summary>
        /// Time advances a fixed 1/60 s for each frame run, unlike Unity, where the frame time
        /// follows the real clock, so a WaitForSeconds here ends after a set number of frames.
        /// </summary>
        static double time => frame * (double)Time.deltaTime;

        public static bool HasQuit { get; internal set; }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double resumeAt;
        }

        /// <summary>
        /// One frame of 1/60 s: Start where due, every Update, the coroutines due, then the
        /// destroys of this frame.
        /// </summary>
        public static void RunFrame()
        {
            frame++;
            var live = components.Where(c => c.gameObject.activeSelf).ToList();
            foreach (var component in live.Where(c => !c.started))
            {
                component.started = true;
                Call(component, "Start");
            }
            foreach (var component in live.Where(c => c.gameObject.activeSelf))
                Call(component, "Update");
            // Coroutines keep running while their object is inactive, unlike Unity, which stops an
            // object's coroutines when it is deactivated.
            foreach (var routine in routines.ToList())
                if (routines.Contains(routine) && routine.frame < frame && time >= routine.resumeAt - 1e-9)
                    Step(routine);
            // Only GameObjects in the queue are destroyed, and a queued component is dropped when
            // the queue is cleared, unlike Unity, where destroying a component removes it from its
            // object.
            foreach (var obj in destroyQueue.OfType<GameObject>().Distinct().ToList())
            {
                obj.destroyed = true;
                obj.components.ForEach(c => c.destroyed = true);
                objects.Remove(obj);
                components.RemoveAll(c => ReferenceEquals(c.gameObject, obj));
                StopCoroutines(obj);
                Print(obj.name + " destroyed");
            }
            destroyQueue.Clear();
            Input.EndFrame();
        }

        /// <summary>
        /// Destroys every object at once and starts the clock again.
        /// </summary>
        public static void Clear()
        {
            objects.ForEach(o => o.destroyed = true);
            components.ForEach(c => c.destroyed = true);
            objects.Clear();
            components.Clear();
            destroyQueue.Clear();
            routines.Clear();
            frame = 0;
            HasQuit = false;
            Input.EndFrame();
        }

        internal static void Print(string line) => Console.WriteLine(line);

        internal static void Awake(Component component)
        {
            if (component.awake)
                return;
            component.awake = true;
            Call(component, "Awake");
        }

        static void Call(Component component, string message)
        {
            var method = component.GetType().GetMethod(message,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method == null)
                return;
            try
            {
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Debug.LogError($"{e.GetType().Name}: {e.Message} in {component.GetType().Name}.{message}");
            }
        }

        /// <summary>
        /// Runs the routine up to its first yield now; the loop resumes it later.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError($"{e.GetType().Name}: {e.Message} in a coroutine of {routine.owner.GetType().Name}");
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.resumeAt = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        internal static void StopCoroutines(GameObject obj) => routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, obj));

        /// <summary>
        /// What Unity's serializer does before Awake: a serialized field still null whose type is a
        /// serializable plain class gets a new instance; Wwise objects take the field's name.
        /// </summary>
        internal static void FillSerializedFields(Component component)
        {
            for (var type = component.GetType(); type != null; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var fieldType = field.FieldType;
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && field.GetValue(component) == null
                        && fieldType.IsClass && fieldType.IsDefined(typeof(SerializableAttribute), false)
                        && !typeof(Object).IsAssignableFrom(fieldType) && fieldType.GetConstructor(Type.EmptyTypes) != null)
                    {
                        var value = Activator.CreateInstance(fieldType);
                        if (value is AK.Wwise.BaseType wwise)
                            wwise.Name = field.Name;
                        field.SetValue(component, value);
                    }
                }
        }
    }
}
