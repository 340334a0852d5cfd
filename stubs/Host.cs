// The host's calls into the engine stand-in, for the start (example/) and the tests only; not part
// of Unity's surface. The host registers the scenes, plays frames and reports what a device or a
// physics solver would: the tilt, taps, clicks and contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace StandIn
{
    public static class Host
    {
        // What the scripts threw; Unity logs these and goes on.
        public static IReadOnlyList<Exception> Errors => World.errors;

        // Live objects of the loaded scenes, roots first in creation order.
        public static IEnumerable<GameObject> Roots => World.objects.Where(g => !g.isPrefab && g.transform.parent == null).ToList();

        // Destroys everything and forgets the scenes, for a fresh start in the same process.
        public static void Reset() => World.Reset();

        public static void Register(int index, Action build) => World.scenes[index] = build;

        public static void Start() => World.Load(0);

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) World.Frame();
        }

        public static void Tilt(float x) => Input.acceleration = new Vector3(x, Input.acceleration.y, Input.acceleration.z);

        // A template object: it gets no messages, and neither Find nor FindObjectOfType sees it.
        public static GameObject Prefab(string name, params Type[] components)
        {
            var prefab = new GameObject(name, components);
            prefab.prefab = true;
            return prefab;
        }

        // A tap on an active object with an enabled collider.
        public static bool Tap(GameObject target)
        {
            if (World.Collider(target) == null) return false;
            Input.mousePosition = target.transform.position;
            World.Send(target, "OnMouseDown", null);
            return true;
        }

        // Two objects' colliders meet in the next frame's physics step, after the bodies moved,
        // where Unity reports its contacts.
        public static void Meet(GameObject a, GameObject b) => World.contacts.Add((a, b));

        // A click reaches an active, interactable control under no CanvasGroup that stops it.
        public static bool Click(GameObject control)
        {
            var selectable = control.GetComponent<Selectable>();
            if (selectable == null || !control.activeInHierarchy || !selectable.interactable) return false;
            for (Transform t = control.transform; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && (!group.interactable || !group.blocksRaycasts)) return false;
            }
            if (selectable is Button button) button.onClick.Invoke();
            if (selectable is Toggle toggle) toggle.isOn = true;
            return true;
        }
    }
}
