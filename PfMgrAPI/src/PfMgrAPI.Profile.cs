using System;
using System.Xml;

namespace eNet
{
    unsafe public partial class PfMgrAPI
    {
        /// <summary>
        /// Appends a Profile for pProfile under /ALRIRIO_ENM_PROFILES. The profile block starts
        /// with the profile name as a null-terminated UTF-16 string; the new Profile is the
        /// default profile of szTemplateDatabase carrying that name.
        /// </summary>
        private void insertProfile(XmlDocument xmlDoc, ALRIRIO_ENM_PROFILE* pProfile)
        {
            XmlDocument templateDoc = new XmlDocument();
            templateDoc.XmlResolver = null;
            templateDoc.LoadXml(szTemplateDatabase);
            XmlNode profileNode = templateDoc.SelectSingleNode("/ALRIRIO_ENM_PROFILES/Profile");
            profileNode.SelectSingleNode("Name").InnerText = new String((Char*)pProfile);
            xmlDoc.SelectSingleNode("/ALRIRIO_ENM_PROFILES").AppendChild(xmlDoc.ImportNode(profileNode, true));
        }

        /// <summary>
        /// Describes a profile block for the log: its address, size and profile name.
        /// </summary>
        private String dumpProfile(void* pProfile)
        {
            return String.Format("Profile block 0x{0:X} ({1} bytes): Name={2}", (ulong)pProfile, sizeof(ALRIRIO_ENM_PROFILE), new String((Char*)pProfile));
        }
    }
}
