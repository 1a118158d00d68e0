/*
 * Classifies a touch gesture as a horizontal or vertical swipe from how far the pointer has moved
 * since it went down. The result is stored for callers to read through swipeDetected and
 * getAction. A Down event resets the result. Each Move event compares the offset against per-axis
 * thresholds and checks the horizontal axis before the vertical one.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using Android.Media;
using Android.Webkit;
using Android.Provider;
using Java.IO;
using Android.Text;
using Talvador.Core;

namespace EvdeRio
{
    public class SwipeDetector : Java.Lang.Object, View.IOnTouchListener
    {
        public enum Action
        {
            LR, // Left to Right
            RL, // Right to Left
            TB, // Top to bottom
            BT, // Bottom to Top
            None // when no action was detected
        }

        /// <summary>
        /// Compared against GetX/GetY offsets, which are in pixels relative to the view. Horizontal
        /// movement needs 30 and vertical needs 80.
        /// </summary>
        private static int HORIZONTAL_MIN_DISTANCE = 30;
        private static int VERTICAL_MIN_DISTANCE = 80;
        /// <summary>
        /// The down position persists between events, so every Move is measured from the point
        /// where the gesture started.
        /// </summary>
        private float downX, downY, upX, upY;
        private Action mSwipeDetected = Action.None;
        public bool swipeDetected()
        {
            return mSwipeDetected != Action.None;
        }

        public Action getAction()
        {
            return mSwipeDetected;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    {
                        downX = e.GetX();
                        downY = e.GetY();
                        mSwipeDetected = Action.None;
                        return false; // allow other events like Click to be processed
                    }
                case MotionEventActions.Move:
                    {
                        upX = e.GetX();
                        upY = e.GetY();

                        // Deltas are the start minus the current position, so a negative deltaX
                        // means the pointer moved right. For example, down at 100 and now at 150
                        // gives -50, which exceeds 30 and yields LR.
                        float deltaX = downX - upX;
                        float deltaY = downY - upY;

                        // swipe horizontal?
                        if (Math.Abs(deltaX) > HORIZONTAL_MIN_DISTANCE)
                        {
                            // left or right
                            if (deltaX < 0)
                            {
                                mSwipeDetected = Action.LR;
                                // Horizontal swipes return true and consume the move. Vertical
                                // swipes return false, so the view still receives those events.
                                return true;
                            }
                            if (deltaX > 0)
                            {
                                mSwipeDetected = Action.RL;
                                return true;
                            }
                        }
                        else
                        // swipe vertical?
                        if (Math.Abs(deltaY) > VERTICAL_MIN_DISTANCE)
                        {
                            // top or down
                            if (deltaY < 0)
                            {
                                mSwipeDetected = Action.TB;
                                return false;
                            }
                            if (deltaY > 0)
                            {
                                mSwipeDetected = Action.BT;
                                return false;
                            }
                        }

                        // Movement under both thresholds is also consumed, and the stored action
                        // keeps its previous value.
                        return true;
                    }
            }
            // Up, Cancel and other events are not consumed and leave the last detected action
            // readable.
            return false;
        }
    }
}
