/*
 * xUnit tests that register setup functions, feed inputs through SetInput and ProductionCycle, and
 * check the shared singletons and display values. The registry and the singletons are static and
 * shared by all tests. Tests that read a stored value therefore seed it themselves rather than
 * rely on earlier state.
 */
using PRIRORA.AssignerLib;
using PRIRORA.NetworkDatabaseLib;
using PRIRORA.NetworkServiceManagerLib;
using PRIRORA.NetworkSetupFunctions;
using PRIRORA.NetworkTypes;
using PRIRORA.UtilsLib;

using Xunit;

namespace NetworkSetupFunctions.Tests
{
    public class NetworkSetupFunctionsTests
    {
        [Fact]
        public void PortInputSetsTheFixedPortOfTheProgramsComponentAtOnce()
        {
            // This is set before registering, because the lookup below expects a name built from
            // AudioServer and Control.
            NetworkDatabase.Instance.ComponentType = NetworkComponentType.AudioServer;
            FixedPortFunctions.AddPortAssignerFunction("Control");
            AssignerFunction function = AssignerFunction.Functions["AudioServer-Control"];

            // No ProductionCycle follows, so both checks show that the input was applied at once.
            function.SetInput(new IntValueEventArgs(8080));

            Assert.Equal(8080, Singleton<FixedServicesManager>.Instance.GetFixedPort("AudioServer", "Control"));
            Assert.Equal(8080, ((IntValueEventArgs)function.DisplayValue).IntValue);
        }

        [Fact]
        public void PortDisplayFollowsTheFixedServicesManager()
        {
            FixedPortFunctions.AddPortAssignerFunction("Media", "UndiscoveredServer");

            // Writing to the manager directly, with no SetInput, must still update the function's
            // display.
            Singleton<FixedServicesManager>.Instance.SetFixedPort("UndiscoveredServer", "Media", 9000);

            Assert.Equal(9000, ((IntValueEventArgs)AssignerFunction.Functions["UndiscoveredServer-Media"].DisplayValue).IntValue);
        }

        [Fact]
        public void AudioServerPortInputIsHeldUntilTheProductionCycle()
        {
            FixedDiscoveryFunctions.AddDiscoverPortFunctions(NetworkComponentType.AudioServer);
            AssignerFunction function = AssignerFunction.Functions["AudioServerIInformationPort"];
            // Seeding 1000 lets the next check tell a held input from an applied one.
            Singleton<Undiscovered>.Instance.SetGuiAudioServerPort(1000);

            function.SetInput(new IntValueEventArgs(5004));
            Assert.Equal(1000, Singleton<Undiscovered>.Instance.GetGuiAudioServerPort);

            // The cycle applies the held 5004 to both the stored port and the display.
            AssignerFunction.ProductionCycle();
            Assert.Equal(5004, Singleton<Undiscovered>.Instance.GetGuiAudioServerPort);
            Assert.Equal(5004, ((IntValueEventArgs)function.DisplayValue).IntValue);
        }

        [Fact]
        public void AudioServerPortOutsideTheRangeIsBroughtWithin()
        {
            FixedDiscoveryFunctions.AddDiscoverPortFunctions(NetworkComponentType.UndiscoveredServer);

            // 70000 lies above the largest port, so the check expects 65535 after the cycle.
            AssignerFunction.Functions["UndiscoveredServerIInformationPort"].SetInput(new IntValueEventArgs(70000));
            AssignerFunction.ProductionCycle();

            Assert.Equal(65535, Singleton<Undiscovered>.Instance.GetGuiAudioServerPort);
        }

        [Fact]
        public void IpAddressInputIsStoredAndShown()
        {
            FixedDiscoveryFunctions.AddDiscoverPortFunctions(NetworkComponentType.AudioServer);
            AssignerFunction function = AssignerFunction.Functions["IpForIInformationPort"];

            function.SetInput(new TextValueEventArgs("127.0.0.2"));
            AssignerFunction.ProductionCycle();

            Assert.Equal("127.0.0.2", Singleton<Undiscovered>.Instance.GetGuiIpAddress);
            Assert.Equal("127.0.0.2", ((TextValueEventArgs)function.DisplayValue).TxtValue);
        }

        [Fact]
        public void InputThatIsNoIpAddressLeavesTheAddressUnchanged()
        {
            FixedDiscoveryFunctions.AddDiscoverPortFunctions(NetworkComponentType.AudioServer);
            AssignerFunction function = AssignerFunction.Functions["IpForIInformationPort"];
            // Seeds a known address that the rejected inputs must leave alone.
            Singleton<Undiscovered>.Instance.SetGuiIpAddress("127.0.0.3");

            function.SetInput(new TextValueEventArgs("not-an-ip"));
            AssignerFunction.ProductionCycle();
            Assert.Equal("127.0.0.3", Singleton<Undiscovered>.Instance.GetGuiIpAddress);

            // An int input to this text function also leaves the shown address as it was.
            function.SetInput(new IntValueEventArgs(5));
            AssignerFunction.ProductionCycle();
            Assert.Equal("127.0.0.3", ((TextValueEventArgs)function.DisplayValue).TxtValue);
        }
    }
}
