/*
 * A TraceSource at the given level that also writes its traces to standard error.
 */
using System.Diagnostics;

namespace PRIRORA.Severity
{
    public class SeverityTraceSource : TraceSource
    {
        public SeverityTraceSource(string name, SourceLevels level)
            : base(name, level)
        {
            Listeners.Add(new ConsoleTraceListener(true));
        }
    }
}
