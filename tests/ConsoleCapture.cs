/*
 * Test helpers. One swaps Console.Out for a string buffer around an action and returns what the
 * action wrote. The other writes a temporary template file that lists field names, one per line.
 */
using System;
using System.IO;
using Xunit;

// Tests read Console output, so none run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BarTenderPrint.Tests
{
    static class ConsoleCapture
    {
        public static string Run(Action action)
        {
            TextWriter old = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                // Console.Out is restored in finally, so an exception from the action cannot leave
                // later tests writing into this buffer. The exception still propagates, and the
                // captured text is then lost.
                Console.SetOut(old);
            }
            return writer.ToString();
        }

        public static string Template(params string[] names)
        {
            // A GUID file name keeps templates from different tests from colliding. This helper
            // does not delete the files.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(path, names);
            return path;
        }
    }
}
