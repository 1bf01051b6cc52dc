/*
 * Exposes the GUI audio-server port and IP address held by the Undiscovered singleton as assigner
 * functions that users can set and that show the current values. AddDiscoverPortFunctions creates
 * one port function per call and a fresh IP-address function. The static constructor subscribes to
 * UrisChanged, so all stored port functions and the latest IP function resend the singleton's
 * values to their displays. Input is written to the singleton and then read back, so displays show
 * the stored value, not the raw input.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Diagnostics;

using PRIRORA.AssignerLib;

using PRIRORA.NetworkDatabaseLib;
using PRIRORA.NetworkTypes;
using PRIRORA.Severity;
using PRIRORA.UtilsLib;

namespace PRIRORA.NetworkSetupFunctions
{
    public static class FixedDiscoveryFunctions
    {
        private static readonly SeverityTraceSource s_trace;
        /// <summary>
        /// Holds every port function created by AddDiscoverPortFunctions so that OnUrisChanged can
        /// refresh them all; entries are never removed.
        /// </summary>
        private static readonly List<SetPortAssignerFunction> s_portFunctions;
        /// <summary>
        /// Assigned only in AddDiscoverPortFunctions, and each call replaces the previous instance,
        /// so OnUrisChanged refreshes just the most recent one.
        /// </summary>
        private static SetIpAddressAssignerFunction s_ipAddressFunction;


        class SetPortAssignerFunction : IntAssignerFunction
        {
            readonly NetworkComponentType m_networkComponentType;

            /// <summary>
            /// The name is the enum name plus a fixed suffix, so AudioServer gives
            /// "AudioServerIInformationPort"; the range passed to the base is IPEndPoint.MinPort to
            /// MaxPort, which is 0 to 65535.
            /// </summary>
            public SetPortAssignerFunction(NetworkComponentType networkComponentType)
                 : base(networkComponentType.ToString() + "IInformationPort", AssignerRegularity.UpdateEveryProductionCycle, 
                       0, 0, DisplayAs.UInt, null, IPEndPoint.MinPort, IPEndPoint.MaxPort)
            {
                m_networkComponentType = networkComponentType;

                // Pushes the singleton's current port at once, so displays start with the stored
                // value.
                UpdateDisplays();
            }

            protected override void IntInput(IntValueEventArgs e)
            {
                switch (m_networkComponentType)
                {
                    case NetworkComponentType.AudioServer:
                    // Both component types map to the single GUI audio-server port held by the
                    // singleton.
                    case NetworkComponentType.UndiscoveredServer:
                        Singleton<Undiscovered>.Instance.SetGuiAudioServerPort(e.IntValue);
                        break;

                    default:
                        s_trace.TraceEvent(TraceEventType.Error, 0,
                                           $"Cannot set port for a component of type {m_networkComponentType}");
                        break;
                }
                // Runs even after an error, so displays fall back to the value the singleton
                // actually holds.
                UpdateDisplays();
            }

            public void UpdateDisplays()
            {                
                int port;

                switch (m_networkComponentType)
                {
                    case NetworkComponentType.AudioServer:
                    case NetworkComponentType.UndiscoveredServer:
                        port = Singleton<Undiscovered>.Instance.GetGuiAudioServerPort;
                        break;
                    default:
                        s_trace.TraceEvent(TraceEventType.Error, 0,
                                           $"Cannot get port for a component of type {m_networkComponentType}");
                        // Unsupported types show 0 because no stored port exists for them.
                        port = 0;
                        break;
                }
                SendToDisplays(new IntValueEventArgs(port));
            }
        }


        class SetIpAddressAssignerFunction : AssignerFunction
        {

            public SetIpAddressAssignerFunction()
                 : base("IpForIInformationPort", AssignerRegularity.UpdateEveryProductionCycle, 
                       0, 0, DisplayAs.StringValue, null)
            {
                UpdateDisplays();
            }

            protected override void Input(ValueEventArgs e)
            {
                if (e is TextValueEventArgs tv)
                {
                    try
                    {
                        // IPAddress.Parse throws on malformed text, and the catch below logs that;
                        // the stored address is then left unchanged.
                        IPAddress addr = IPAddress.Parse(tv.TxtValue);
                        s_trace.TraceEvent(TraceEventType.Information, 0,
                                           $"SetIpAddressAssignerFunction: Input: Got IP address {addr}");

                        // Stores the normalized text from addr.ToString() rather than the raw
                        // input.
                        Singleton<Undiscovered>.Instance.SetGuiIpAddress(addr.ToString());
                    }
                    catch (Exception ex)
                    {
                        s_trace.TraceEvent(TraceEventType.Information, 0,
                                           "SetIpAddressAssignerFunction: Input: Parse Ip Address " + tv.TxtValue + " failed with " + ex.Message + ".");
                    }
                }
                else
                {
                    s_trace.TraceEvent(TraceEventType.Error, 0,
                                       $"SetIpAddressAssignerFunction: Input: Expected a TextValueEventArgs, got {e}");
                }
                // Refreshes displays whether or not the input was accepted, so rejected text is
                // replaced on screen by the stored address.
                UpdateDisplays();
            }

            public void UpdateDisplays()
            {
                SendToDisplays(new TextValueEventArgs(Singleton<Undiscovered>.Instance.GetGuiIpAddress));
            }
        }


        static FixedDiscoveryFunctions()
        {
            s_trace = new SeverityTraceSource("FixedDiscoveryFunctions", SourceLevels.Information);
            s_portFunctions = new List<SetPortAssignerFunction>();

            // Subscribes once, when the class is first used, so changes to the singleton's URIs
            // refresh these displays.
            Singleton<Undiscovered>.Instance.UrisChanged += OnUrisChanged;
        }

        private static void OnUrisChanged(object sender, EventArgs e)
        {
            foreach (SetPortAssignerFunction portFunction in s_portFunctions)
            {
                portFunction.UpdateDisplays();
            }

            s_ipAddressFunction.UpdateDisplays();
        }

        /// <summary>
        /// Calling this twice with the same type adds two port functions for it, and both are
        /// refreshed on URI changes.
        /// </summary>
        public static void AddDiscoverPortFunctions(NetworkComponentType networkComponentType)
        {
            s_portFunctions.Add(new SetPortAssignerFunction(networkComponentType));
            s_ipAddressFunction = new SetIpAddressAssignerFunction();
        }
    }

}
