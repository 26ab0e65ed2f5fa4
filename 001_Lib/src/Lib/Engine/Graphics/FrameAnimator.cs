using System;
using UnityEngine;
using Lib.Core;
using Lib.Core.Math;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Graphics;
using Lib.Engine.Params;
using Lib.Engine.Descriptor;

namespace Lib.Engine.Graphics {
    /// <summary>
    /// Advances a frame index from accumulated time. Loops of -1 repeats forever, above 1 counts
    /// down per wrap, and anything else stops on the last frame and sets Finished.
    /// </summary>
    public class FrameAnimator : Lib.Core.TaldevexObject {
        public float TimeAccum;
        /// <summary>
        /// Number of times the animation should loop
        /// </summary>
        public int Loops;

        public float FrameSpeed;
        public bool OverrideFPS;
        public int NumFrames;
        /// <summary>
        /// The current frame number
        /// </summary>
        public int CurrentFrame;
        public bool Finished = false;

        public FrameAnimator() {
            TimeAccum = 0;
            CurrentFrame = 0;
            FrameSpeed = 15;
        }

        /// <summary>
        /// Initialize from a FrameBitmapDescr
        /// </summary>
        /// <param name="numFrames">The number of frames in this animation</param>
        public void Init(FrameBitmapDescr descr, int numFrames) {
            Loops = descr.Loops;
            FrameSpeed = descr.FrameSpeed;
            OverrideFPS = descr.FrameRateOverride;
            NumFrames = numFrames;
        }

        /// <summary>
        /// Initialize from a FrameBitmapParams
        /// </summary>
        /// <param name="displayParams">The params to init from</param>
        /// <param name="numFrames">The number of posible frames in this animation</param>
        public void Init(DisplayParams displayParams, int numFrames) {
            Loops = displayParams.FrameBitmapParams.Loops;
            FrameSpeed = displayParams.FrameBitmapParams.FrameSpeed;
            OverrideFPS = displayParams.FrameBitmapParams.FrameRateOverride;
            NumFrames = numFrames;
        }

        /// <summary>
        /// Update the current frame based on current internal time
        /// </summary>
        public bool Update(float dt) {
            bool changedFrames = false;
            //increment the time accumulator (and bail if we haven't hit 1 full frame)
            TimeAccum += dt;
            // FrameSpeed is the time per frame; it must be above zero or the division below fails.
            if (TimeAccum >= FrameSpeed) {
                var origTimeAccum = TimeAccum;
                var framesElapsed = (int)(TimeAccum / FrameSpeed);
                // The remainder is kept so time is not lost. Example: FrameSpeed 15, TimeAccum 40
                // gives 2 frames and 10 left over.
                TimeAccum -= framesElapsed * FrameSpeed;

                if (framesElapsed > 0) {
                    var origCurF = CurrentFrame;
                    // Several frames can pass in one call when dt is large, so the frame is
                    // advanced by the count and not by one.
                    CurrentFrame += framesElapsed;
                    //wrap it around in case it's bigger then the frame count
                    if (CurrentFrame >= NumFrames) {
                        // loop forever
                        if (Loops == -1) {
                            // The modulo keeps skipped frames. Example: 8 frames, at frame 6 plus
                            // 3 elapsed gives 9 % 8 = 1.
                            CurrentFrame = CurrentFrame % NumFrames;
                        }
                        // loop specified number of times then stop
                        else if (Loops > 1) {
                            // Only one loop is used even if the jump covers more than one full
                            // cycle of frames.
                            Loops--;
                            CurrentFrame = CurrentFrame % NumFrames;
                        }
                        // do not loop
                        else {
                            // The animation clamps to its last frame, and later calls keep landing
                            // here while time keeps adding up.
                            CurrentFrame = NumFrames - 1;
                            Finished = true;
                        }
                    }
                    changedFrames = true;

                    DebugUtils.Assert(CurrentFrame >= 0 && CurrentFrame < NumFrames, "Index invalid inside animator: ", CurrentFrame, "   count: ", NumFrames, "  frames elapsed: ", framesElapsed, "   loops: ", Loops, "   origCurF: ", origCurF, "   origTimeAccum: ", origTimeAccum, "       dt: ", dt, "    FrameSpeed: ", FrameSpeed);
                }
            }
            return changedFrames;
        }
    }  //end: class FrameAnimator
}

/* ----------------------------------------------------------------------- *
 *                                   EOF                                   *
 * ----------------------------------------------------------------------- */
