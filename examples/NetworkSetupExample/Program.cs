/*
 * Registers setup functions, applies each command-line argument of the form NAME=VALUE to the
 * function with that name, and then prints every registered function with its display value. A
 * production cycle runs after each argument, so held inputs take effect in argument order.
 */
using System;
using System.Collections.Generic;

using NetworkSetupFunctions;

using PRIRORA.AssignerLib;
using PRIRORA.NetworkSetupFunctions;
using PRIRORA.NetworkTypes;

namespace NetworkSetupExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            FixedPortFunctions.AddPortAssignerFunction("Control");
            FixedDiscoveryFunctions.AddDiscoverPortFunctions(NetworkComponentType.AudioServer);

            foreach (string arg in args)
            {
                // Splitting at the first '=' only keeps any later ones in the value: "Ip=a=b"
                // gives the name "Ip" and the value "a=b".
                string[] nameAndValue = arg.Split('=', 2);
                if (nameAndValue.Length != 2 || !AssignerFunction.Functions.TryGetValue(nameAndValue[0], out AssignerFunction function))
                {
                    Console.Error.WriteLine($"Expected NAME=VALUE with a function's name, got {arg}");
                    continue;
                }
                if (int.TryParse(nameAndValue[1], out int value))
                {
                    function.SetInput(new IntValueEventArgs(value));
                }
                else
                {
                    function.SetInput(new TextValueEventArgs(nameAndValue[1]));
                }
                // Without a cycle here, a second argument for the same held function would
                // overwrite the first before it is applied.
                AssignerFunction.ProductionCycle();
            }

            foreach (KeyValuePair<string, AssignerFunction> function in AssignerFunction.Functions)
            {
                ValueEventArgs display = function.Value.DisplayValue;
                // Int values print as numbers, and any other value is read as text.
                string shown = display is IntValueEventArgs iv ? iv.IntValue.ToString() : ((TextValueEventArgs)display).TxtValue;
                Console.WriteLine($"{function.Key}: {shown}");
            }
        }
    }
}
