// Stand-in for the QFramework UI kit's UIMgr: opens panels as root GameObjects named by the panel type,
// binds their [SerializeField] fields to children of the same name, and closes them.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Type = System.Type;

namespace QFramework
{
    public static class UIMgr
    {
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// The prefab layout the game's code relies on beyond names, made before binding:
        /// UIMainPanel's three skill buttons are the children of Skill, in this order;
        /// UISettingPanel's four cheat buttons are the children of Debug, which hides them outside a debug build.
        /// </summary>
        private static readonly Dictionary<string, string[]> PrefabPaths = new Dictionary<string, string[]>
        {
            ["UIMainPanel"] = new[] { "Skill/BtnSkill1_money", "Skill/BtnSkill2_paper", "Skill/BtnSkill3_cola" },
            ["UISettingPanel"] = new[] { "Debug/BtnCoin", "Debug/BtnGem", "Debug/BtnLevel", "Debug/BtnClear" },
        };

        private static readonly List<UIPanel> openPanels = new List<UIPanel>();

        public static T OpenPanel<T>(UILevel level = UILevel.Common, IUIData uiData = null) where T : UIPanel => (T)OpenPanel(typeof(T), level, uiData);

        /// <summary>
        /// Not open: makes the panel (root GameObject named by the type, fields bound), then OnInit, RegisterUIEvent.
        /// Then, open or not: OnOpen, OnShow.
        /// </summary>
        public static UIPanel OpenPanel(Type panelType, UILevel level = UILevel.Common, IUIData uiData = null)
        {
            if (!typeof(UIPanel).IsAssignableFrom(panelType) || panelType.IsAbstract)
            {
                throw new System.ArgumentException(panelType + " is not a panel type", nameof(panelType));
            }
            UIPanel panel = GetPanel(panelType);
            if (panel == null)
            {
                var root = new GameObject(panelType.Name);
                if (PrefabPaths.TryGetValue(panelType.Name, out string[] paths))
                {
                    foreach (string path in paths)
                    {
                        root.transform.Find(path);
                    }
                }
                panel = (UIPanel)root.AddComponent(panelType, component => Bind((UIPanel)component));
                openPanels.Add(panel);
                panel.Init(uiData);
            }
            panel.Open(uiData);
            return panel;
        }

        public static void ClosePanel<T>() where T : UIPanel => ClosePanel(typeof(T));

        /// <summary>Does nothing when no panel of that type is open.</summary>
        public static void ClosePanel(Type panelType)
        {
            UIPanel panel = GetPanel(panelType);
            if (panel != null)
            {
                Close(panel);
            }
        }

        /// <summary>The open panel of exactly that type, or null.</summary>
        public static T GetPanel<T>() where T : UIPanel => (T)GetPanel(typeof(T));

        // ---- Host-facing (not part of QFramework's API) ----

        public static UIPanel GetPanel(Type panelType) => openPanels.Find(p => p.GetType() == panelType);

        /// <summary>The open panel whose type's name (or full name) is typeName, or null.</summary>
        public static UIPanel GetPanel(string typeName) => openPanels.Find(p => p.GetType().Name == typeName || p.GetType().FullName == typeName);

        internal static void Reset() => openPanels.Clear();

        /// <summary>Leaves the open panels at once, calls OnClose, and destroys the object at the end of the frame.</summary>
        internal static void Close(UIPanel panel)
        {
            if (openPanels.Remove(panel))
            {
                panel.Close();
                Object.Destroy(panel.gameObject);
            }
        }

        /// <summary>
        /// Each [SerializeField] field of type GameObject or a Component gets the first descendant (depth-first) with
        /// the field's name, else a new direct child of that name; a component field gets GetComponent (added if missing).
        /// </summary>
        private static void Bind(UIPanel panel)
        {
            for (Type type = panel.GetType(); type != typeof(UIPanel); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(FieldFlags))
                {
                    bool isGameObject = field.FieldType == typeof(GameObject);
                    if (!field.IsDefined(typeof(SerializeFieldAttribute)) || !(isGameObject || typeof(Component).IsAssignableFrom(field.FieldType)))
                    {
                        continue;
                    }
                    Transform target = FindDeep(panel.transform, field.Name) ?? panel.transform.Find(field.Name);
                    field.SetValue(panel, isGameObject ? target.gameObject : (object)target.GetComponent(field.FieldType));
                }
            }
        }

        private static Transform FindDeep(Transform parent, string name)
        {
            foreach (Transform child in parent.Children)
            {
                if (child.name == name)
                {
                    return child;
                }
                Transform found = FindDeep(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
