/*
 * Exposes one static instance that holds a settable network component type.
 */
using PRIRORA.NetworkTypes;

namespace PRIRORA.NetworkDatabaseLib
{
    public class NetworkDatabase
    {
        public static NetworkDatabase Instance { get; } = new NetworkDatabase();

        public NetworkComponentType ComponentType { get; set; }
    }
}
