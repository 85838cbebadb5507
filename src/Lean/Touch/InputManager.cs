using Lean.Touch;
using UnityEngine;

namespace Lean.Touch
{
    // This script turns swipes of a finger on the touch screen into player input
    public class InputManager : MonoBehaviour
    {
        public GameObject player;

        /// <summary>
        /// Only one finger is tracked. Every new touch replaces it.
        /// </summary>
        private LeanFinger swipingFinger;

        /// <summary>
        /// Each event added here must be removed in OnDisable, or a disabled manager keeps steering
        /// the player.
        /// </summary>
        protected virtual void OnEnable()
        {
            // Hook into the OnFingerDown event
            LeanTouch.OnFingerDown += OnFingerDown;

            // Hook into the OnFingerSet event
            LeanTouch.OnFingerSet += OnFingerSet;

            // Hook into the OnFingerUp event
            LeanTouch.OnFingerUp += OnFingerUp;
        }

        protected virtual void OnDisable()
        {

            // Unhook into the OnFingerDown event
            LeanTouch.OnFingerDown -= OnFingerDown;

            // Unhook into the OnFingerSet event
            LeanTouch.OnFingerSet -= OnFingerSet;

            // Unhook into the OnFingerUp event
            LeanTouch.OnFingerUp -= OnFingerUp;

        }

        public void OnFingerSet(LeanFinger finger)
        {
          
            // Was this the swiping finger?
            if (finger == swipingFinger)
            {
                // Get the swipe threshold (in pixels)
                var threshold = LeanTouch.Instance.SwipeThreshold;
                // GetScaledSnapshotDelta takes a time span, so the delta is measured over the last
                // TapThreshold seconds.
                var tap_threshold = LeanTouch.Instance.TapThreshold;
                // Get the scaled delta since the last time this method was called with this finger
                var swipeDelta = finger.GetScaledSnapshotDelta(tap_threshold);

                // Did at least one finger swipe?
                if (swipeDelta.magnitude > threshold)
                {
                        
                        // A touch sends at most one direction, because the finger is cleared right
                        // after. Another swipe needs a new touch.
                        // The strict comparisons let only the dominant axis win. An exact
                        // diagonal, where |x| equals |y|, sends nothing.
                        if (swipeDelta.x < -Mathf.Abs(swipeDelta.y)) player.GetComponent<CharControl>().GetInputFromManager("Left");
                        if (swipeDelta.x > Mathf.Abs(swipeDelta.y)) player.GetComponent<CharControl>().GetInputFromManager("Right");
                        if (swipeDelta.y < -Mathf.Abs(swipeDelta.x)) player.GetComponent<CharControl>().GetInputFromManager("Down");
                        if (swipeDelta.y > Mathf.Abs(swipeDelta.x)) player.GetComponent<CharControl>().GetInputFromManager("Up");
                    
                    // Ignore this finger 
                    swipingFinger = null;
                }
            }
        }

        public void OnFingerDown(LeanFinger finger)
        {
            // Store the swiping finger
            swipingFinger = finger;
        }

        /// <summary>
        /// Clearing here stops a lifted finger from being matched in OnFingerSet.
        /// </summary>
        public void OnFingerUp(LeanFinger finger)
        {
            // Was this the swiping finger?
            if (finger == swipingFinger)
            {
                // Ignore this finger for finger sets/ups/downs
                swipingFinger = null;
            }
        }
        }
} 
