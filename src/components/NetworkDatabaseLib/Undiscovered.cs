/*
 * Stores the GUI audio-server port and IP address. Each setter stores the value first and then
 * raises UrisChanged, so handlers read the new value, and the event fires even when the value did
 * not change.
 */
using System;

namespace PRIRORA.NetworkDatabaseLib
{
    public class Undiscovered
    {
        public event EventHandler UrisChanged;

        public int GetGuiAudioServerPort { get; private set; }

        public string GetGuiIpAddress { get; private set; }

        public void SetGuiAudioServerPort(int port)
        {
            GetGuiAudioServerPort = port;
            UrisChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetGuiIpAddress(string ipAddress)
        {
            GetGuiIpAddress = ipAddress;
            UrisChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
