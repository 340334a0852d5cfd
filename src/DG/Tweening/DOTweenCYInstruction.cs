using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Custom Unity coroutine instructions you can use to wait for tween execution
    /// </summary>
    public static class DOTweenCYInstruction
    {
        #region Coroutine approach

        /// <summary>
        /// A <see cref="CustomYieldInstruction"/> that waits until the given tween is killed or complete.
        /// </summary>
        /// <param name="tween">The tween to wait for.</param>
        public class WaitForCompletion : CustomYieldInstruction
        {
            private readonly Tween t;

            public WaitForCompletion(Tween tween)
            {
                t = tween;
            }

            public override bool keepWaiting
            {
                // Also stops waiting when the tween is killed, so the coroutine never hangs on a
                // dead tween.
                get { return t.active && !t.IsComplete(); }
            }
        }

        /// <summary>
        /// A <see cref="CustomYieldInstruction"/> that waits until the given tween is rewinded or killed.
        /// </summary>
        /// <param name="tween">The tween to wait for.</param>
        public class WaitForRewind : CustomYieldInstruction
        {
            private readonly Tween t;

            public WaitForRewind(Tween tween)
            {
                t = tween;
            }

            public override bool keepWaiting
            {
                // Elapsed is position × (completed loops + 1); waiting ends only after the tween
                // has played and that product is 0, e.g. position 0 after 2 loops gives 0.
                get { return t.active && (!t.playedOnce || (t.position * (t.CompletedLoops() + 1)) > 0); }
            }
        }

        /// <summary>
        /// A <see cref="CustomYieldInstruction"/> that waits until the given tween is killed.
        /// </summary>
        /// <param name="tween">The tween to wait for.</param>
        public class WaitForKill : CustomYieldInstruction
        {
            private readonly Tween t;

            public WaitForKill(Tween tween)
            {
                t = tween;
            }

            public override bool keepWaiting
            {
                get { return t.active; }
            }
        }

        /// <summary>
        /// A <see cref="CustomYieldInstruction"/> that waits while the given tween's elapsed loops don't reach the given amount
        /// (excluding the actual loops count - so with 2 loops specifying 2 will actually wait for the first loop to finish).
        /// </summary>
        /// <param name="tween">The tween to wait for.</param>
        /// <param name="elapsedLoops">The amount of loops to wait for</param>
        public class WaitForElapsedLoops : CustomYieldInstruction
        {
            private readonly Tween t;
            private readonly int elapsedLoops;

            public WaitForElapsedLoops(Tween tween, int elapsedLoops)
            {
                t = tween;
                this.elapsedLoops = elapsedLoops;
            }

            public override bool keepWaiting
            {
                // Keeps waiting while fewer than elapsedLoops loops have completed; 2 waits for
                // CompletedLoops to reach 2.
                get { return t.active && t.CompletedLoops() < elapsedLoops; }
            }
        }

        /// <summary>
        /// A <see cref="CustomYieldInstruction"/> that waits until the given tween's elapsed position (loop included) reaches the given amount.
        /// </summary>
        /// <param name="tween">The tween to wait for.</param>
        /// <param name="position">The target position to wait for.</param>
        public class WaitForPosition : CustomYieldInstruction
        {
            private readonly Tween t;
            private readonly float position;

            public WaitForPosition(Tween tween, float position)
            {
                t = tween;
                this.position = position;
            }

            public override bool keepWaiting
            {
                // Example: position 0.5 with 1 completed loop gives 1.0, which passes a target of
                // 0.8.
                get { return t.active && (t.position * (t.CompletedLoops() + 1)) < position; }
            }
        }

        /// <summary>
        /// A <see cref="CustomYieldInstruction"/> that waits until the given tween has started.
        /// </summary>
        /// <param name="tween">The tween to wait for.</param>
        public class WaitForStart : CustomYieldInstruction
        {
            private readonly Tween t;

            public WaitForStart(Tween tween)
            {
                t = tween;
            }

            public override bool keepWaiting
            {
                get { return t.active && !t.playedOnce; }
            }
        }

        #endregion
    }
}
