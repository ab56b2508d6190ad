// Stand-in for the Unity engine: a GameObject's place in the hierarchy (parent, children, scale).
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        /// <summary>
        /// Only scale is kept: unlike Unity's Transform, this stub has no position or rotation, so
        /// world scale is the plain product of the scales up the chain.
        /// </summary>
        private Vector3 scale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>
        /// Moves this transform under <paramref name="parent"/> (null makes it a root). With
        /// worldPositionStays the local scale is adjusted so the world scale stays the same.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == parentTransform)
            {
                return;
            }
            if (parent != null && (parent == this || parent.IsBelow(this)))
            {
                Debug.LogError("Can't parent '" + name + "' under itself or one of its children.");
                return;
            }

            Vector3 worldScale = WorldScale();
            Detach();
            if (parent != null)
            {
                AttachTo(parent);
            }
            else
            {
                SceneData scene = gameObject.scene;
                if (scene != null && scene.loaded && !gameObject.IsDestroyed)
                {
                    scene.roots.Add(gameObject);
                }
            }

            if (worldPositionStays)
            {
                // Unity's SetParent with worldPositionStays also keeps world position and
                // rotation; this stub recalculates only scale, e.g. world scale 2 under a parent
                // of world scale 4 gives local scale 0.5.
                Vector3 parentScale = parent != null ? parent.WorldScale() : Vector3.one;
                localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y),
                    Divide(worldScale.z, parentScale.z));
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Vector3 localScale
        {
            get { return scale; }
            set { scale = value; }
        }

        // Enumerates a snapshot, so children may be destroyed or moved while looping.
        IEnumerator IEnumerable.GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        /// <summary>
        /// Places this (parentless) transform last under <paramref name="parent"/>, leaving scale alone.
        /// </summary>
        internal void AttachTo(Transform parent)
        {
            parentTransform = parent;
            parent.children.Add(this);
            SetScene(gameObject, parent.gameObject.scene);
        }

        /// <summary>
        /// Takes this transform off its parent, or off its scene's root list.
        /// </summary>
        internal void Detach()
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
                parentTransform = null;
            }
            else if (gameObject.scene != null)
            {
                gameObject.scene.roots.Remove(gameObject);
            }
        }

        private static void SetScene(GameObject go, SceneData scene)
        {
            go.scene = scene;
            foreach (Transform child in go.transform.children)
            {
                SetScene(child.gameObject, scene);
            }
        }

        private bool IsBelow(Transform ancestor)
        {
            for (Transform t = parentTransform; t != null; t = t.parentTransform)
            {
                if (t == ancestor)
                {
                    return true;
                }
            }
            return false;
        }

        private Vector3 WorldScale()
        {
            Vector3 result = scale;
            for (Transform t = parentTransform; t != null; t = t.parentTransform)
            {
                result = new Vector3(result.x * t.scale.x, result.y * t.scale.y, result.z * t.scale.z);
            }
            return result;
        }

        private static float Divide(float value, float by)
        {
            return by == 0f ? value : value / by;
        }
    }
}
