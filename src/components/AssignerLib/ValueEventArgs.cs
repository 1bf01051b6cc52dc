/*
 * Immutable input and display values: an abstract base with an int variant and a text variant,
 * which receivers tell apart by a type test.
 */
using System;

namespace PRIRORA.AssignerLib
{
    public abstract class ValueEventArgs : EventArgs
    {
    }

    public class IntValueEventArgs : ValueEventArgs
    {
        public IntValueEventArgs(int intValue)
        {
            IntValue = intValue;
        }

        public int IntValue { get; }
    }

    public class TextValueEventArgs : ValueEventArgs
    {
        public TextValueEventArgs(string txtValue)
        {
            TxtValue = txtValue;
        }

        public string TxtValue { get; }
    }
}
