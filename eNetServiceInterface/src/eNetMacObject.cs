/*
 * Carries a six-byte hardware address, which GetRemoteMAC takes by reference.
 */
namespace eNetServiceInterface
{

[System.SerializableAttribute()]
public class eNetMacObject
{
    
    public byte[] ByteArrayMac;

    public eNetMacObject()
    {
        ByteArrayMac = new byte[6];
    }
}
}
