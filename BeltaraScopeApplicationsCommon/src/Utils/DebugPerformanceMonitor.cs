/*
 * Times code with the Windows high-resolution performance counter: Start and Stop each store a
 * counter reading, and Duration divides their difference by the counter frequency read once in the
 * constructor. Frequency and Count query the counter directly without an instance.
 */
using System.Runtime.InteropServices;

namespace Beltara.Scope.Applications.Common.Utils
{
    /// <summary>
    /// This class is dedicated for measuring the "Time Interval" between two points in code
    /// for performance debugging of code
    /// </summary>
    class DebugPerformanceMonitor
    {
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);

        long mStartTime;
        long mStopTime;
        long mFrequency;

        public static long Frequency
        {
            get
            {
                long performanceFrequency = 0;
                DebugPerformanceMonitor.QueryPerformanceFrequency(out performanceFrequency);
                return performanceFrequency;
            }
        }

        public static long Count
        {
            get
            {
                long performanceCount = 0;
                DebugPerformanceMonitor.QueryPerformanceCounter(out performanceCount);
                return performanceCount;
            }
        }

        public DebugPerformanceMonitor()
        {
            this.mStartTime = 0;
            this.mStopTime = 0;
            // A failed frequency query throws, so every constructed instance holds a frequency for
            // Duration to divide by.
            if (QueryPerformanceFrequency(out mFrequency) == false)
            {
                // high-performance counter not supported
                throw new System.ComponentModel.Win32Exception();
            }
        }
        public void Start()
        {
            QueryPerformanceCounter(out mStartTime);
        }
        public void Stop()
        {
            QueryPerformanceCounter(out mStopTime);
        }
        public double Duration
        {
            // Result is in seconds; e.g. 5000 ticks at frequency 10,000,000 gives 0.0005. Before
            // Start and Stop both readings are 0, so Duration is 0.
            get { return (double)(mStopTime - mStartTime) / (double)mFrequency; }
        }
    }
}
