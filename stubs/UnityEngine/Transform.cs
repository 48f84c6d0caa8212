// Stand-in for Unity's Transform and RectTransform: the parent/child tree and local/world position.
// World position is the sum of the local positions up the tree (no rotation or scale).
// Find and GetChild add blank children for what the missing prefab would have held.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public int childCount => children.Count;

        public Transform parent => parentTransform;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentTransform)
            {
                return;
            }
            for (Transform t = newParent; t != null; t = t.parentTransform)
            {
                if (t == this)
                {
                    Debug.LogError("Cannot make " + name + " a child of its own descendant " + newParent.name);
                    return;
                }
            }
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
        }

        /// <summary>The child at index; missing children up to index are added, each named by its index ("0", "1", ...).</summary>
        public Transform GetChild(int index)
        {
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            }
            while (children.Count <= index)
            {
                new GameObject(children.Count.ToString()).transform.SetParent(this, false);
            }
            return children[index];
        }

        /// <summary>The descendant at a path of child names ("a/b"); missing steps are added as blank children.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string step in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                Transform next = current.children.Find(c => c.name == step);
                if (next == null)
                {
                    next = new GameObject(step).transform;
                    next.SetParent(current, false);
                }
                current = next;
            }
            return current;
        }

        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null)
            {
                return;
            }
            List<Transform> siblings = parentTransform.children;
            siblings.Remove(this);
            siblings.Insert(Math.Clamp(index, 0, siblings.Count), this);
        }

        // ---- Host-facing (not part of Unity's API): lookups that never add anything ----

        public IReadOnlyList<Transform> Children => children;

        /// <summary>The descendant at a path of child names, where a step "#2" means child index 2; null when absent.</summary>
        public Transform FindExisting(string path)
        {
            Transform current = this;
            foreach (string step in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                if (step.StartsWith("#") && int.TryParse(step.Substring(1), out int index))
                {
                    current = index >= 0 && index < current.children.Count ? current.children[index] : null;
                }
                else
                {
                    current = current.children.Find(c => c.name == step);
                }
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }
    }

    public class RectTransform : Transform
    {
    }
}
