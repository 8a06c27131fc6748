/*
 * Holds one adapter's IPv4 configuration as plain serializable fields, each address split into
 * four bytes, and is passed by reference to ApplyTcpipSettings on the remoting interface.
 */
namespace eNetServiceInterface
{

[System.SerializableAttribute()]
public class TcpipSettingObject
{
    
    public bool bDHCPEnabled;
    
    /// <summary>
    /// Each address takes four byte fields numbered 0 to 3, so every octet stays within 0 to 255.
    /// </summary>
    public byte ipAddressnField0;
    
    public byte ipAddressnField1;
    
    public byte ipAddressnField2;
    
    public byte ipAddressnField3;
    
    public byte subnetMasknField0;
    
    public byte subnetMasknField1;
    
    public byte subnetMasknField2;
    
    public byte subnetMasknField3;
    
    public byte defaultGatewaynField0;
    
    public byte defaultGatewaynField1;
    
    public byte defaultGatewaynField2;
    
    public byte defaultGatewaynField3;
    
    public bool bAutoDNS;
    
    public byte priDNSAddressnField0;
    
    public byte priDNSAddressnField1;
    
    public byte priDNSAddressnField2;
    
    public byte priDNSAddressnField3;
    
    public byte secDNSAddressnField0;
    
    public byte secDNSAddressnField1;
    
    public byte secDNSAddressnField2;
    
    public byte secDNSAddressnField3;
}

}
