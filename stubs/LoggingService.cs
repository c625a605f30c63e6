// Stand-in for SharpDevelop's ICSharpCode.Core logging: LoggingService writes to standard error.
using System;

namespace ICSharpCode.Core
{
    public static class LoggingService
    {
        public static void Debug(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
