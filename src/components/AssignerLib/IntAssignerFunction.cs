/*
 * Clamps int inputs into the range given at construction before handing them to the subclass's
 * IntInput, and ignores any other input type.
 */
using System;

namespace PRIRORA.AssignerLib
{
    public abstract class IntAssignerFunction : AssignerFunction
    {
        private readonly int m_min;
        private readonly int m_max;

        protected IntAssignerFunction(string name, AssignerRegularity regularity, int parameter1, int parameter2,
                                      DisplayAs displayAs, IntValueEventArgs initialValue, int min, int max)
            : base(name, regularity, parameter1, parameter2, displayAs, initialValue)
        {
            m_min = min;
            m_max = max;
        }

        protected override void Input(ValueEventArgs e)
        {
            if (e is IntValueEventArgs iv)
            {
                // With min 1 and max 10, an input of 15 arrives as 10 and -3 arrives as 1;
                // Math.Clamp throws if min exceeds max.
                IntInput(new IntValueEventArgs(Math.Clamp(iv.IntValue, m_min, m_max)));
            }
        }

        protected abstract void IntInput(IntValueEventArgs e);
    }
}
