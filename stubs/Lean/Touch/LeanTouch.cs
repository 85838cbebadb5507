// A small working replacement of the Lean Touch asset, with only the members this project calls:
// the stand-in engine's mouse is read as one finger.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFinger
    {
        public float Age;
        public Vector2 ScreenPosition;
        internal readonly List<(float age, Vector2 position)> snapshots = new List<(float, Vector2)>();

        // How far the finger moved over the last that many seconds (since it went down, when younger).
        public Vector2 GetScaledSnapshotDelta(float deltaTime)
        {
            return ScreenPosition - snapshots.First(s => s.age >= Age - deltaTime).position;
        }
    }

    public class LeanTouch : MonoBehaviour
    {
        public static LeanTouch Instance;
        public static event Action<LeanFinger> OnFingerDown, OnFingerSet, OnFingerUp;
        public float SwipeThreshold = 50, TapThreshold = 0.2f;
        LeanFinger finger;

        void OnEnable() { Instance = this; }

        void Update()
        {
            if (Input.GetMouseButton(0))
            {
                bool down = finger == null;
                if (down) finger = new LeanFinger();
                else finger.Age += Time.deltaTime;
                finger.ScreenPosition = Input.mousePosition;
                finger.snapshots.Add((finger.Age, finger.ScreenPosition));
                if (down) OnFingerDown?.Invoke(finger);
                OnFingerSet?.Invoke(finger);
            }
            else if (finger != null)
            {
                var up = finger;
                finger = null;
                OnFingerUp?.Invoke(up);
            }
        }
    }
}
