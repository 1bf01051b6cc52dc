/*
 * Keeps ports for each pair of component type and service name, and raises PortNumbersChanged
 * after each write, including writes of an unchanged port.
 */
using System;
using System.Collections.Generic;

namespace PRIRORA.NetworkServiceManagerLib
{
    public class FixedServicesManager
    {
        private readonly Dictionary<(string, string), int> m_fixedPorts = new Dictionary<(string, string), int>();

        public event EventHandler PortNumbersChanged;

        public int GetFixedPort(string componentType, string serviceName)
        {
            // A pair that was never set reads as 0, the default that TryGetValue leaves.
            m_fixedPorts.TryGetValue((componentType, serviceName), out int port);
            return port;
        }

        public void SetFixedPort(string componentType, string serviceName, int port)
        {
            m_fixedPorts[(componentType, serviceName)] = port;
            PortNumbersChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
