/*
 * Component kinds; the tests pass both of them to discovery setup.
 */
namespace PRIRORA.NetworkTypes
{
    public enum NetworkComponentType
    {
        AudioServer,
        UndiscoveredServer
    }
}
