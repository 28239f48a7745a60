/*
 * Gives each thread its own Random instance, created on that thread's first call, so callers never
 * share one instance across threads.
 */
using System;
using System.Threading;

namespace Autodesk.Extensions
{
    /// <summary>
    /// Provides a thread-local instance of Random, with a random seed by default.
    /// </summary>
    public static class ThreadLocalRandom
    {
        private static int _seed = Environment.TickCount;

        /// <summary>
        /// Interlocked.Increment gives each new instance a distinct seed, so threads starting
        /// within the same tick do not produce identical sequences.
        /// </summary>
        private static readonly ThreadLocal<Random> ThreadRandom =
            new ThreadLocal<Random>(() => new Random(Interlocked.Increment(ref _seed)));

        public static int Next()
        {
            return Instance.Next();
        }

        public static int Next(int maxValue)
        {
            return Instance.Next(maxValue);
        }

        public static int Next(int minValue, int maxValue)
        {
            return Instance.Next(minValue, maxValue);
        }

        public static double NextDouble()
        {
            return Instance.NextDouble();
        }

        public static void NextBytes(byte[] buffer)
        {
            Instance.NextBytes(buffer);
        }

        private static Random Instance => ThreadRandom.Value;
   }
}
