/*
 * Tracks nested suspensions with a counter: Suspend adds one, Resume removes one, and suspension
 * ends only once every Suspend has been matched by a Resume.
 */
using System.Runtime.CompilerServices;

// ReSharper disable once CheckNamespace
namespace BCF_Manager
{
    public class SuspendCounter
    {
        private uint mSuspendCount = 0;

        public bool IsSuspended => mSuspendCount != 0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Suspend()
        {
            mSuspendCount++;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Resume()
        {
            // A Resume with no matching Suspend leaves the count at zero and still returns true.
            if (mSuspendCount > 0)
            {
                mSuspendCount--;
            }

            return mSuspendCount == 0;
        }
    }
}
