/*
 * Forces a full garbage collection of all generations when called.
 */
using System;

namespace CMP.Core.Helpers
{
    public static class MemoryHelper
    {
        public static void FreeMemory()
        {
            GC.Collect();
        }
    }
}
