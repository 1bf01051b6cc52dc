/*
 * Exposes the fixed service ports kept by the FixedServicesManager singleton as assigner
 * functions, one per service and component-type pair. Each function reads its initial value from
 * the manager when it is constructed, and user input is written back through SetFixedPort. The
 * static constructor subscribes to PortNumbersChanged, so every registered function re-reads its
 * port and resends it to its displays when the manager raises that event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;

using PRIRORA.AssignerLib;

using PRIRORA.NetworkDatabaseLib;
using PRIRORA.NetworkServiceManagerLib;
using PRIRORA.NetworkTypes;
using PRIRORA.Severity;
using PRIRORA.UtilsLib;

namespace NetworkSetupFunctions
{
    public static class FixedPortFunctions
    {
        private static readonly SeverityTraceSource s_trace;
        /// <summary>
        /// Every function added by AddPortAssignerFunction, kept so that PortNumbersChanged can
        /// refresh them; the list is never cleared.
        /// </summary>
        private static readonly List<SetPortAssignerFunction> s_functions;

        class SetPortAssignerFunction : IntAssignerFunction
        {
            readonly string m_networkComponentType;
            readonly string m_serviceName;

            /// <summary>
            /// The name joins the component type and the service with a hyphen, so type "X" and
            /// service "Y" give "X-Y". The initial value is the manager's port at construction
            /// time.
            /// </summary>
            public SetPortAssignerFunction(string serviceName, string networkComponentType)
                : base(networkComponentType + "-" + serviceName,
                       AssignerRegularity.SetImmediately, 0, 0, DisplayAs.UInt,
                  new IntValueEventArgs(Singleton<FixedServicesManager>.Instance.GetFixedPort(networkComponentType, serviceName)),
                  IPEndPoint.MinPort, IPEndPoint.MaxPort)
            {
                m_networkComponentType = networkComponentType;
                m_serviceName = serviceName;
            }

            protected override void IntInput(IntValueEventArgs e)
            {
                s_trace.TraceEvent(TraceEventType.Information, 0,
                    $"IntInput: Set port for {m_networkComponentType} {m_serviceName} to {e.IntValue}");
                // Unlike the discovery port function, this does not call UpdateDisplays itself
                // after storing the value.
                Singleton<FixedServicesManager>.Instance.SetFixedPort(m_networkComponentType, m_serviceName, e.IntValue);
            }

            public void UpdateDisplays()
            {
                SendToDisplays(new IntValueEventArgs(Singleton<FixedServicesManager>.Instance.GetFixedPort(m_networkComponentType, m_serviceName)));
            }
        }

        static FixedPortFunctions()
        {
            s_trace = new SeverityTraceSource("FixedPortFunctions", SourceLevels.Information);
            s_functions = new List<SetPortAssignerFunction>();

            Singleton<FixedServicesManager>.Instance.PortNumbersChanged += PortNumbersChanged;
        }

        private static void PortNumbersChanged(object sender, EventArgs e)
        {
            foreach (SetPortAssignerFunction function in s_functions)
            {
                function.UpdateDisplays();
            }
        }

        public static void AddPortAssignerFunction(string serviceName, string networkComponentType = null)
        {
            // When no type is given, the local component type from NetworkDatabase is used,
            // converted to its string name.
            if (networkComponentType == null)
            {
                networkComponentType = NetworkDatabase.Instance.ComponentType.ToString();
            }
            s_functions.Add(new SetPortAssignerFunction(serviceName, networkComponentType));
        }
    }
}
