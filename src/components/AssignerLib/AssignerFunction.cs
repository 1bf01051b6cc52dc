/*
 * Keeps a static registry of named assigners, and each one is added by its constructor. SetInput
 * either hands the value straight to the subclass's Input or holds it until ProductionCycle passes
 * it on. Subclasses publish their results through SendToDisplays, and DisplayValue then returns
 * them.
 */
using System.Collections.Generic;
using System.Threading;

namespace PRIRORA.AssignerLib
{
    public abstract class AssignerFunction
    {
        private static readonly Dictionary<string, AssignerFunction> s_functions = new Dictionary<string, AssignerFunction>();

        private readonly AssignerRegularity m_regularity;
        private ValueEventArgs m_pendingInput;

        protected AssignerFunction(string name, AssignerRegularity regularity, int parameter1, int parameter2,
                                   DisplayAs displayAs, ValueEventArgs initialValue)
        {
            m_regularity = regularity;
            DisplayValue = initialValue;
            // A later function with the same name replaces the earlier one in the registry.
            s_functions[name] = this;
        }

        public static IReadOnlyDictionary<string, AssignerFunction> Functions => s_functions;

        public ValueEventArgs DisplayValue { get; private set; }

        public static void ProductionCycle()
        {
            foreach (AssignerFunction function in s_functions.Values)
            {
                // Taking and clearing the input in one step applies each held input at most once.
                ValueEventArgs input = Interlocked.Exchange(ref function.m_pendingInput, null);
                if (input != null)
                {
                    function.Input(input);
                }
            }
        }

        public void SetInput(ValueEventArgs e)
        {
            if (m_regularity == AssignerRegularity.SetImmediately)
            {
                Input(e);
            }
            else
            {
                // Only the latest held input survives, because earlier ones are overwritten.
                Volatile.Write(ref m_pendingInput, e);
            }
        }

        protected abstract void Input(ValueEventArgs e);

        protected void SendToDisplays(ValueEventArgs e)
        {
            DisplayValue = e;
        }
    }
}
