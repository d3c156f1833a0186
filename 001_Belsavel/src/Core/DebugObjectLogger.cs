/*
 * Writes a periodic text snapshot of the running scene to DebugObjectLog.txt: object and component
 * counts, the coroutines CoroutineHelper tracks, components with non-public Update or FixedUpdate
 * methods, and an indented tree of active objects. TrackGameObjects drives each pass. It reopens
 * the file so every snapshot overwrites the previous one, then calls the Display methods in turn,
 * spreading them over frames. Every Display method writes through the shared _outputStream, so
 * that stream must be open before any of them runs. The static helpers are plain queries over
 * arrays or transforms and do not touch the stream.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Reflection;
using UnityEngine;
using System.Collections.Generic;

namespace Belsavel.Core
{
    public class DebugObjectLogger : MonoBehaviour
    {
        /// <summary>
        /// Depth at which the hierarchy dump stops recursing: an object at depth 5 gets a single
        /// line carrying its whole active descendant count instead of one line per child.
        /// </summary>
        public const int MaximumDepth = 5;
        /// <summary>
        /// A relative path, so StreamWriter resolves it against the process working directory.
        /// </summary>
        public const string DebugLogFile = "DebugObjectLog.txt";

        #region Private Members

        /// <summary>
        /// Replaced at the start of each TrackGameObjects pass and closed at its end; the Display
        /// methods write to whichever stream is current.
        /// </summary>
        private StreamWriter _outputStream;

        #endregion

        private void Awake()
        {

        }

        private void Start()
        {

        }


        #region File Formatting Methods

        public static bool IsSameOrSubclassOf(UnityEngine.Object obj, Type type)
        {
            // Compares the runtime type, so a BoxCollider is counted both under BoxCollider and
            // under Component.
            return obj.GetType().IsSubclassOf(type) || obj.GetType() == type;
        }

        public static Component[] GetComponentsContainingPrivateMethod(Component[] components, string methodName)
        {
            var query = components.Where((component) =>
            {
                // Only non-public, parameterless instance methods match these flags, so a public
                // Update or one that takes arguments is not reported.
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                return (component.GetType().GetMethod(methodName, flags, null, Type.EmptyTypes, null) != null);
            });

            return query.ToArray() ?? new Component[0];
        }

        public static int GetNumberOfObjectsOfType(UnityEngine.Object[] objects, Type type)
        {
            return objects.Count((obj) => { return IsSameOrSubclassOf(obj, type); });
        }

        public static int GetDescendantCount(GameObject gameObject)
        {
            // An inactive object adds nothing, and neither does anything beneath it.
            if(gameObject.activeInHierarchy == false)
                return 0;

            // Starts from the direct child count, which includes inactive children, then adds the
            // descendants of each active child. Example: two children, one of them active with
            // three active leaves, gives 2 + 3 = 5.
            var count = gameObject.transform.childCount;

            var enumerator = gameObject.transform.GetEnumerator();
            while(enumerator.MoveNext())
            {
                var child = enumerator.Current as Transform;
                count += GetDescendantCount(child.gameObject);
            }

            return count;
        }

        private void DisplayObjectHierarchy(GameObject gameObject, int currentDepth = 1)
        {
            // Skipping an inactive object also skips its whole subtree.
            if(gameObject.activeInHierarchy == false)
                return;

            // Two spaces per level: a root at depth 1 has no indent, and depth 3 gets four spaces.
            for(var i = 0; i < currentDepth - 1; ++i)
            {
                _outputStream.Write("  ");
            }
            
            // Above the limit, each line shows the direct child count and recursion continues. At
            // depth 5 the aggregate descendant count replaces the children.
            if(currentDepth < MaximumDepth)
            {
                _outputStream.WriteLine(string.Concat("[", gameObject.transform.childCount, "] ", gameObject.GetFullName()));
                var enumerator = gameObject.transform.GetEnumerator();

                while(enumerator.MoveNext())
                {
                    var child = enumerator.Current as Transform;
                    DisplayObjectHierarchy(child.gameObject, currentDepth + 1);
                }
            }
            else
            {
                _outputStream.WriteLine(string.Concat("[", GetDescendantCount(gameObject), "] ", gameObject.GetFullName()));
            }
        }

        private void DisplayGeneralStatsSection(UnityEngine.Object[] objects, GameObject pooledObjects)
        {
            _outputStream.WriteLine("=== General Stats ===\n");
            _outputStream.WriteLine("Total Objects:                " + objects.Length);
            _outputStream.WriteLine("Total GameObjects:            " + GetNumberOfObjectsOfType(objects, typeof(GameObject)));
            _outputStream.WriteLine("Total Components:             " + GetNumberOfObjectsOfType(objects, typeof(Component)));

            // Unity's bool conversion is false for a null or destroyed object, so this line is
            // left out when GameObject.Find returns nothing.
            if(pooledObjects)
            {
                _outputStream.WriteLine("Total Pooled Objects:         " + pooledObjects.transform.childCount);
            }

            // Counts only Animators that are active and enabled, not every Animator found.
            _outputStream.WriteLine("Total Running Animations:     " + objects.Where((obj) => { return IsSameOrSubclassOf(obj, typeof(Animator)); }).Count((animator) => { return (animator as Animator).isActiveAndEnabled; }));
            _outputStream.WriteLine("Total Running Coroutines:     " + CoroutineHelper.GetTrackedCoroutines().Count());

            _outputStream.WriteLine(string.Empty);

            _outputStream.WriteLine("Total Cameras:                " + GetNumberOfObjectsOfType(objects, typeof(Camera)));
            _outputStream.WriteLine("Total Canvases:               " + GetNumberOfObjectsOfType(objects, typeof(Canvas)));
            _outputStream.WriteLine("Total CanvasGroups:           " + GetNumberOfObjectsOfType(objects, typeof(CanvasGroup)));
            _outputStream.WriteLine("Total BoxColiders:            " + GetNumberOfObjectsOfType(objects, typeof(BoxCollider)));
            _outputStream.WriteLine("Total MeshRenderers:          " + GetNumberOfObjectsOfType(objects, typeof(MeshRenderer)));
            _outputStream.WriteLine("Total SkinnedMeshRenderers:   " + GetNumberOfObjectsOfType(objects, typeof(SkinnedMeshRenderer)));
            _outputStream.WriteLine("Total SpriteRenderers:        " + GetNumberOfObjectsOfType(objects, typeof(SpriteRenderer)));
            _outputStream.WriteLine("Total PrefabLoaders:          " + GetNumberOfObjectsOfType(objects, typeof(PrefabLoader)));
        }

        private void DisplayCoroutinesSection(IEnumerable<WeakReference> coroutines)
        {
            _outputStream.WriteLine("\n=== Running Coroutines (CoroutineHelper) ===\n");

            foreach(var handle in coroutines)
            {
                // WeakReference.Target is null once the coroutine object has been collected, and
                // WriteLine then prints an empty line.
                _outputStream.WriteLine(handle.Target);
            }
        }

        private void DisplayUpdateMethodsSection(Component[] components)
        {
            _outputStream.WriteLine("\n=== Update Methods ===\n");

            foreach(var component in GetComponentsContainingPrivateMethod(components, "Update"))
            {
                // Frames are yielded between collecting the components and writing this section,
                // so some entries may already be destroyed; Unity's null check skips them.
                if(component != null)
                    _outputStream.WriteLine(component.name + " : " + component.GetType().FullName);
            }
        }

        private void DisplayFixedUpdateMethodsSection(Component[] components)
        {
            _outputStream.WriteLine("\n=== FixedUpdate Methods ===\n");

            foreach(var component in GetComponentsContainingPrivateMethod(components, "FixedUpdate"))
            {
                _outputStream.WriteLine(component.name + " : " + component.GetType().FullName);
            }
        }

        private void DisplayObjectHierarchySection(GameObject[] rootGameObjects)
        {
            _outputStream.WriteLine("\n=== Object Count ===\n");

            // Each root starts a fresh tree at depth 1.
            foreach(var rootGameObject in rootGameObjects)
            {
                DisplayObjectHierarchy(rootGameObject);
            }
        }

        #endregion

        /// <summary>
        /// Loops for as long as it runs as a coroutine. Each section is followed by a yield, so one
        /// pass spreads over several frames.
        /// </summary>
        private IEnumerator TrackGameObjects()
        {
            while(true)
            {
                Debug.Log("<color=yellow>DebugObjectLogger.TrackGameObjects()</color>");
                // Passing false overwrites the file, so it only ever holds the latest snapshot.
                _outputStream = new StreamWriter(DebugLogFile, false);

                var allObjects = FindObjectsOfType<UnityEngine.Object>();
                // Each yield defers the next step to a later frame, so no single frame does the
                // whole scan.
                yield return null;

                var allComponents = FindObjectsOfType<Component>();
                yield return null;

                DisplayGeneralStatsSection(allObjects, GameObject.Find("ObjectPool_"));
                yield return null;

                DisplayCoroutinesSection(CoroutineHelper.GetTrackedCoroutines());
                yield return null;

                DisplayUpdateMethodsSection(allComponents);
                yield return null;

                DisplayFixedUpdateMethodsSection(allComponents);
                yield return null;

                DisplayObjectHierarchySection(UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects());
                yield return null;
                // The file is complete only after Close flushes it. WaitForSeconds counts scaled
                // time, so timescale changes stretch or shrink the ten-second gap.
                _outputStream.Close();
                yield return new WaitForSeconds(10.0f);
            }
        }
    }
}
