/*
 * Reads and edits a profile database file that Crypto decodes to XML text with an
 * ALRIRIO_ENM_PROFILES root holding Profile elements keyed by a Name child, matched
 * case-insensitively. Public methods take native UTF-16 pointers and turn them into managed
 * strings. Each database call then decodes the whole file and either queries it with XmlReader or
 * edits it with XmlDocument; edits serialize the document and hand it to EncryptFile for the same
 * path. Failures are logged through writelog and returned as int codes, 87 for most argument or
 * missing-file checks. Checksum methods append, strip or read a trailing 4-byte value on the raw
 * file, outside the XML, and writelog guards log appends with the mutex in hLogAccess, which
 * Dispose(true) closes.
 */
using System;
using System.Diagnostics;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using eNet;

namespace eNet
{
    unsafe public partial class PfMgrAPI : IDisposable
    {
        /// <summary>
        /// Passed to WaitForSingleObject in writelog, so a log write waits as long as needed for
        /// the mutex instead of timing out.
        /// </summary>
        private const uint INFINITE = 0xFFFFFFFF;
        /// <summary>
        /// Shell folder ids handed to SHGetFolderPathW by getWindowPath and getProgramFilePath
        /// respectively.
        /// </summary>
        private const int CSIDL_WINDOWS = 0x24;
        private const int CSIDL_PROGRAM_FILES = 0x26;

        /// <summary>
        /// Shared by every database method: Decode turns a file path into XML text, and EncryptFile
        /// takes XML text and a path to write it back to.
        /// </summary>
        private Crypto m_pCryptoObj;
        /// <summary>
        /// writelog returns at once unless this is true; the constructor leaves it at its default
        /// of false.
        /// </summary>
        private bool bEnableLog;
        /// <summary>
        /// Win32 mutex handle that writelog waits on and releases around each append, so writers
        /// sharing it don't interleave entries; closed by CloseLogHandle and by Dispose(true).
        /// </summary>
        private void* hLogAccess;
        private string szLogFile;
        private StringWriter msw;

        // Constructor
        #region Constructor
        public PfMgrAPI()
        {
            // Only the Crypto object is created here; the logging fields keep their default
            // values.
            m_pCryptoObj = new Crypto();
        }
        #endregion
        #region Destructor
        /// <summary>
        /// Closes hLogAccess through the Win32 CloseHandle call.
        /// </summary>
        private void CloseLogHandle()
        {
            
            Module1.CloseHandle(hLogAccess);
        }
        #endregion // End of Destructor
        // Public Method
        #region Public APIs
        [return:MarshalAsAttribute(UnmanagedType.U1)]
        public bool isProfileExist(Char* fileName, Char* ProfileName)
        {
            // Returns true only when the file exists, ProfileName is non-null and some Profile's
            // Name text equals ProfileName ignoring case; scanning stops at the first match. A
            // missing file, no match, or any decode or XML exception (which is logged) gives
            // false.
            if (File.Exists(new string(fileName)) && ProfileName != null)
            {
                writelog("Enter isProfileExist() => PfDatabasePath: " + new string(fileName));
                try
                {
                    // The whole file is decoded to one string in memory and read forward-only, so
                    // every call re-reads the database from disk.
                    XmlReader xmlProfiles = XmlReader.Create(new StringReader(m_pCryptoObj.Decode(new string(fileName))));
                    while (xmlProfiles.ReadToFollowing("Profile"))
                    {
                        if (xmlProfiles.NodeType == XmlNodeType.Element && xmlProfiles.Name.Equals("Profile"))
                        {
                            // Moves inside this Profile to its Name element so ReadString returns
                            // the stored name; for example, a stored "Home" matches a request for
                            // "HOME".
                            xmlProfiles.ReadToDescendant("Name");
                            if (String.Compare(xmlProfiles.ReadString(), new string(ProfileName), true) == 0)
                            {
                                return true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    writelog(ex.Message);
                    writelog(ex.StackTrace);
                }
                finally
                {
                    writelog("Leave isProfileExist()");
                }
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Appends the Name text of every Profile to szPfNames in document order without clearing
        /// it first, so earlier entries and duplicate names are kept. Returns 0 on success and 1
        /// after a logged exception, with any names added before it staying in the collection.
        /// Returns 87 when the file is missing or szPfNames is null.
        /// </summary>
        public int getAllProfileNames(Char* fileName, Collection<string> szPfNames)
        {
            int err = 0;
            if (File.Exists(new string(fileName)) && szPfNames != null)
            {
                writelog("Enter getAllProfileNames(Collection<String^>^) => PfDatabasePath: " + new string(fileName));
                try
                {
                    XmlReader xmlProfiles = XmlReader.Create(new StringReader(m_pCryptoObj.Decode(new string(fileName))));
                    while (xmlProfiles.ReadToFollowing("Profile"))
                    {
                        if (xmlProfiles.NodeType == XmlNodeType.Element && xmlProfiles.Name.Equals("Profile"))
                        {
                            xmlProfiles.ReadToDescendant("Name");
                            string szProfileName = xmlProfiles.ReadString();
                            szPfNames.Add(szProfileName);
                        }
                    }
                    xmlProfiles.Close();
                }
                catch (Exception ex)
                {
                    writelog(ex.Message);
                    writelog(ex.StackTrace);
                    err = 1;
                }
                finally
                {
                    writelog("Leave getAllProfileNames()");
                }
                return err;
            }
            else
                return 87;
        }

        /// <summary>
        /// Replace-or-insert by name: every Profile whose Name equals the name at the start of
        /// pProfile, ignoring case, is removed, then insertProfile adds the new block and the
        /// document is written back through EncryptFile. Returns 87 if the file is missing or
        /// pProfile is null; otherwise the insert-and-save step alone sets the result, 0 or 1.
        /// </summary>
        public int addProfileData(Char* fileName, void* pProfile)
        {
            String szFileName;
            String szProfile;
            XmlDocument xmlDoc = null;
            int err = 0;
            szFileName = new String(fileName);
            // The profile name is read as the null-terminated UTF-16 string at the start of the
            // profile block. That block is then cast to ALRIRIO_ENM_PROFILE in insertProfile.
            szProfile = new String((Char*)pProfile);
            if (File.Exists(szFileName) && pProfile != null)
            {
                writelog("Enter addProfileData => PfDatabasePath: " + szFileName);
                // Every call logs the full managed call stack and a dump of the incoming block
                // before touching the file.
                writelog(Environment.StackTrace);
                writelog(dumpProfile(pProfile));
                try
                {
                    xmlDoc = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external resources such as DTDs
                    // referenced by the decoded text; the other XmlDocument loads in this class do
                    // the same.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(m_pCryptoObj.Decode(szFileName));

                    // Only Profile elements directly under the ALRIRIO_ENM_PROFILES root are
                    // considered, and SelectSingleNode("Name") below likewise checks only a direct
                    // Name child.
                    XmlNodeList nodeLst = xmlDoc.SelectNodes("/ALRIRIO_ENM_PROFILES/Profile");
                    if (nodeLst != null)
                    {
                        for(int i = 0; i < nodeLst.Count; i++)
                        {
                            XmlElement profileElem = nodeLst[i] as XmlElement;
                            XmlNode nameElem = profileElem.SelectSingleNode("Name");
                            if (nameElem != null && String.Compare(szProfile, nameElem.InnerText, true) == 0)
                            {
                                // All matches are removed, not just the first, so existing "Home"
                                // and "HOME" both go when "home" is added, leaving a single
                                // profile of that name after the insert.
                                profileElem.ParentNode.RemoveChild(profileElem);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    writelog(ex.Message);
                    writelog(ex.StackTrace);
                    err = 1;
                }
                // Runs even when the load-and-remove step threw; its outcome alone decides the
                // returned code.
                try
                {
                    // The same pointer read as a name string above is passed here as the
                    // 32268-byte ALRIRIO_ENM_PROFILE block.
                    insertProfile(xmlDoc, (ALRIRIO_ENM_PROFILE*)pProfile);
                    StringWriter sw = new StringWriter();
                    // XmlDocument.Save to a StringWriter writes the XML declaration with the
                    // writer's utf-16 encoding; that text then replaces the database through
                    // EncryptFile.
                    xmlDoc.Save(sw);
                    m_pCryptoObj.EncryptFile(sw.ToString(), szFileName);
                    err = 0;
                }
                catch (Exception ex)
                {
                    writelog(ex.Message);
                    writelog(ex.StackTrace);
                    err = 1;
                }
                writelog(String.Format("Profile:{0} successfully added!", szProfile));
                return err;
            }
            else
                return 87;
        }

        /// <summary>
        /// Works like addProfileData, but profiles are removed by oldProfileName rather than by the
        /// name inside pProfile. A rename from "Office" to "Work" therefore drops "Office" and
        /// inserts the block named "Work". Returns 87 if oldProfileName is empty, the file is
        /// missing or pProfile is null.
        /// </summary>
        public int modifyProfileData(Char* fileName, Char* oldProfileName, void* pProfile)
        {
            String szFileName;
            String szProfile;
            XmlDocument xmlDoc = null;
            int err = 3;
            szFileName = new String(fileName);
            String oldProfileNameStr = new String(oldProfileName);
            szProfile = new String((Char*)pProfile);
            if (File.Exists(szFileName) && !String.IsNullOrEmpty(oldProfileNameStr) && pProfile != null)
            {
                writelog("Enter modifyProfileData => PfDatabasePath: " + szFileName);
                writelog(Environment.StackTrace);
                writelog(dumpProfile(pProfile));
                try
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(m_pCryptoObj.Decode(szFileName));

                    XmlNodeList nodeLst = xmlDoc.SelectNodes("/ALRIRIO_ENM_PROFILES/Profile");
                    if (nodeLst != null)
                    {
                        for (int i = 0; i < nodeLst.Count; i++)
                        {
                            XmlElement profileElem = nodeLst[i] as XmlElement;
                            XmlNode nameElem = profileElem.SelectSingleNode("Name");
                            if (nameElem != null && String.Compare(oldProfileNameStr, nameElem.InnerText, true) == 0)
                            {
                                profileElem.ParentNode.RemoveChild(profileElem);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    writelog(ex.Message);
                    writelog(ex.StackTrace);
                    err = 1;
                }
                try
                {
                    insertProfile(xmlDoc, (ALRIRIO_ENM_PROFILE*)pProfile);
                    StringWriter sw = new StringWriter();
                    xmlDoc.Save(sw);
                    m_pCryptoObj.EncryptFile(sw.ToString(), szFileName);
                    err = 0;
                }
                catch (Exception ex)
                {
                    writelog(ex.Message);
                    writelog(ex.StackTrace);
                    err = 1;
                }
                writelog(String.Format("Profile:{0} successfully modified!", szProfile));
                return err;
            }
            else
                return 87;
        }

        /// <summary>
        /// Removes only the first Profile whose Name matches profileName ignoring case, saves at
        /// once and returns 0, so later duplicates remain. Returns 3 when nothing matches (the file
        /// is left untouched), 1 after a logged exception, and 87 for a missing file or an empty
        /// name.
        /// </summary>
        public int deleteProfileData(Char* fileName, Char* profileName)
        {
            String szFileName;
            String szProfileName;
            XmlDocument xmlDoc = null;
            int err = 3;
            szFileName = new String(fileName);
            szProfileName = new String(profileName);
            if (File.Exists(szFileName) && !String.IsNullOrEmpty(szProfileName))
            {
                writelog("deleteProfileData(" + szProfileName + ") => PfDatabasePath: " + szFileName);
                try
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(m_pCryptoObj.Decode(szFileName));

                    XmlNodeList nodeLst = xmlDoc.SelectNodes("/ALRIRIO_ENM_PROFILES/Profile");
                    if (nodeLst != null)
                    {
                        for (int i = 0; i < nodeLst.Count; i++)
                        {
                            XmlElement profileElem = nodeLst[i] as XmlElement;
                            XmlNode nameElem = profileElem.SelectSingleNode("Name");
                            if (nameElem != null && String.Compare(szProfileName, nameElem.InnerText, true) == 0)
                            {
                                profileElem.ParentNode.RemoveChild(profileElem);
                                StringWriter sw = new StringWriter();
                                xmlDoc.Save(sw);
                                m_pCryptoObj.EncryptFile(sw.ToString(), szFileName);
                                return 0;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    writelog(ex.Message);
                    writelog(ex.StackTrace);
                    err = 1;
                }
                return err;
            }
            else
                return 87;
        }

        /// <summary>
        /// Writes the decoded XML as plain text beside the database, replacing everything after the
        /// last dot with ".xml", so "C:\db\pf.dat" becomes "C:\db\pf.xml". Returns 87 for a missing
        /// file and 1 after a logged exception.
        /// </summary>
        public int exportProfile2Txt(Char* fileName)
        {
            String szFileName;
            String szProfileXML;  
            StreamWriter fp;
            int dotIndex, err = 0;

            if (!File.Exists(new string(fileName)))
                return 87;

            try
            {
                szProfileXML = m_pCryptoObj.Decode(new string(fileName));
                szFileName = new String(fileName);
                // The last dot is searched across the whole path, so "C:\a.b\pf" becomes
                // "C:\a.xml". A path with no dot is kept as is, and the decoded text is then
                // written over the input file.
                dotIndex = szFileName.LastIndexOf('.');
                if (dotIndex != -1)
                    szFileName = szFileName.Substring(0, dotIndex) + ".xml";
                using (fp = File.CreateText(szFileName))
                {
                    // WriteLine adds a line break after the XML text.
                    fp.WriteLine(szProfileXML);
                    fp.Close();
                }
            }
            catch (Exception ex)
            {
                writelog(ex.Message);
                writelog(ex.StackTrace);
                err = 1;
            }
            return err;
        }
        /// <summary>
        /// True when the decoded text contains an ALRIRIO_ENM_PROFILES element anywhere, not
        /// necessarily as the root. XmlReader parses only up to that element, so text after it is
        /// not checked. A missing file, no such element or any logged exception gives false.
        /// </summary>
        [return:MarshalAsAttribute(UnmanagedType.U1)]
        public bool iseNMProfileDatabase(Char* fileName)
        {
            if (!File.Exists(new string(fileName)))
                return false;

            try
            {
                XmlReader xmlProfiles = XmlReader.Create(new StringReader(m_pCryptoObj.Decode(new String(fileName))));
                if (xmlProfiles.ReadToFollowing("ALRIRIO_ENM_PROFILES"))
                {
                    xmlProfiles.Close();
                    return true;
                }

            }
            catch (Exception ex)
            {
                writelog(ex.Message);
                writelog(ex.StackTrace);
            }
            return false;
        }
        /// <summary>
        /// Checks existence only; unlike iseNMProfileDatabase, the content is neither decoded nor
        /// parsed.
        /// </summary>
        [return:MarshalAsAttribute(UnmanagedType.U1)]
        public bool isProfileDatabaseExisted(Char* fileName)
        {
            if (File.Exists(new String(fileName)))
                return true;
            else
                return false;
        }

        /// <summary>
        /// A nonzero checkSum is appended as 4 more bytes at the end of the file; zero instead
        /// rewrites the file without its last 4 bytes. A 100-byte database thus becomes 104 bytes
        /// and then goes back to 100. Each nonzero call appends again rather than replacing an
        /// earlier value. Returns 87 for a missing file and 2 after a logged exception.
        /// </summary>
        public int WriteCheckSum(Char* fileName, UInt32 checkSum)
        {
            String szFileName;
            FileStream fs = null;
            BinaryWriter bw = null;
            byte[] dataBuffer;
            int err = 0;
            if (!File.Exists(new string(fileName)))
                return 87;
            if (checkSum != 0)
            {
                try
                {
                    fs = new FileStream(new String(fileName), FileMode.Open, FileAccess.Write);
                    bw = new BinaryWriter(fs);
                    // Positions past the current end so the 4 little-endian bytes that
                    // BinaryWriter writes for the Int32 follow the existing content, where
                    // ReadCheckSum looks for them.
                    bw.Seek(0, SeekOrigin.End);
                    // Append checksum at the end of this file.
                    bw.Write((Int32)checkSum);
                }
                catch (Exception ex)
                {
                    writelog(ex.Message);
                    writelog(ex.StackTrace);
                    err = 2;
                }
                finally
                {
                    if(bw != null)
                        bw.Close();
                    if(fs != null)
                        fs.Close();
                }
            }
            else
            {
                try
                {
                    szFileName = new String(fileName);
                    // The whole file is buffered first because FileMode.Create truncates it on
                    // open. For a file under 4 bytes, Length-4 is negative, so Write throws and
                    // the method returns 2.
                    dataBuffer = File.ReadAllBytes(szFileName);
                    fs = new FileStream(szFileName, FileMode.Create, FileAccess.Write);
                    fs.Write(dataBuffer, 0, dataBuffer.Length-4);
                }
                catch (Exception ex)
                {
                    writelog(ex.Message);
                    writelog(ex.StackTrace);
                    err = 2;
                }
                finally
                {
                    if (fs != null)
                        fs.Close();
                }
            }
            return err;
        }

        /// <summary>
        /// Reads the last 4 bytes as a little-endian Int32 and stores them through checkSum, so
        /// bytes 78 56 34 12 give 0x12345678. It doesn't check that WriteCheckSum added them and
        /// leaves the file unchanged. Returns 87 for a missing file or null pointer and 1 after a
        /// logged exception, such as seeking before the start of a file shorter than 4 bytes.
        /// </summary>
        public int ReadCheckSum(Char* fileName, UInt32* checkSum)
        {
            FileStream fs = null;
            BinaryReader br = null;
            int err;

            if (File.Exists(new String(fileName)) && checkSum != null)
            {
                err = 0;
                try
                {
                    fs = new FileStream(new String(fileName), FileMode.Open, FileAccess.Read);
                    fs.Seek(fs.Length - 4, SeekOrigin.Begin);
                    br = new BinaryReader(fs);
                    *checkSum = (UInt32)br.ReadInt32();
                }
                catch (Exception ex)
                {
                    writelog(ex.Message);
                    writelog(ex.StackTrace);
                    err = 1;
                }
                finally
                {
                    if(br != null)
                        br.Close();
                    if(fs != null)
                        fs.Close();
                }
                return err;
            }
            else
                return 87;
        }

        /// <summary>
        /// path must point to a buffer of at least MAX_PATH (260) characters, as SHGetFolderPathW
        /// requires; its HRESULT is not passed back to the caller.
        /// </summary>
        public void getWindowPath(Char* path)
        {
            Module1.SHGetFolderPathW(null, CSIDL_WINDOWS, null, 0, path);
        }

        /// <summary>
        /// Same contract as getWindowPath, for the Program Files folder.
        /// </summary>
        public void getProgramFilePath(Char* path)
        {
            Module1.SHGetFolderPathW(null, CSIDL_PROGRAM_FILES, null, 0, path);
        }

        /// <summary>
        /// Appends the first WLANProfile element in szProfileXML, with its subtree, as the last
        /// child of the database root, beside the Profile elements rather than inside one, then
        /// writes the database back. Returns 0 even when no WLANProfile is found (nothing is
        /// written then), 0x7E0 after a logged exception, and 87 for an empty string or null
        /// fileName.
        /// </summary>
        public int addAPSetting(Char* fileName, String szProfileXML)
        {
            XmlReader xmlAPSetting = null; // to parse xml string of wifi's setting.
            XmlDocument profileXmlDoc;
            StringWriter sw;
            String szFileName;
            int err;
            XPathNavigator navProfile; // To navigate the whole profiles, not a single profile.
            XPathNavigator navProfiles;
            String szDecodeString = null;
            profileXmlDoc = null;
            navProfiles = null;
            navProfile = null;
            sw = null;
            // A null szProfileXML passes this check, but the StringReader then throws inside the
            // try and the method returns 0x7E0; the database file's existence is not checked here.
            if(szProfileXML != String.Empty && fileName != null)
            {
                err = 0;
                szFileName = new String(fileName);
                try
                {
                    xmlAPSetting = XmlReader.Create(new StringReader(szProfileXML));
                    if(xmlAPSetting.ReadToFollowing("WLANProfile"))
                    {
                        szDecodeString = m_pCryptoObj.Decode(szFileName);
                        profileXmlDoc = new XmlDocument();
                        profileXmlDoc.XmlResolver = null;
                        profileXmlDoc.LoadXml(szDecodeString);
                        navProfiles = profileXmlDoc.CreateNavigator();
                        // If the decoded root has a different name this returns null, so
                        // AppendChild throws and the method returns 0x7E0.
                        navProfile = navProfiles.SelectSingleNode("/ALRIRIO_ENM_PROFILES");
                        // ReadOuterXml returns the element's markup, and
                        // XPathNavigator.AppendChild(string) parses it into a new last child of
                        // the root.
                        navProfile.AppendChild(xmlAPSetting.ReadOuterXml());
                        sw = new StringWriter();
                        profileXmlDoc.Save(sw);
                        m_pCryptoObj.EncryptFile(sw.ToString(), szFileName);
                    }
                }
                catch(Exception ex)
                {
                    writelog(ex.Message);
                    writelog(ex.StackTrace);
                    err = 0x7E0;
                }
                finally
                {
                    if(xmlAPSetting != null)
                        xmlAPSetting.Close();
                }
                return err;
            }
            else
                return 87; 
        }

        /// <summary>
        /// Reads the whole input as text, with File.OpenText decoding UTF-8 and honouring a byte
        /// order mark, and passes it with the output path to EncryptFile. Returns 2 if the input is
        /// missing and 1392 after a logged exception.
        /// </summary>
        public int Encode(String szInFileName, String szOutFileName)
        {
            int err = 0;

            if (!File.Exists(szInFileName))
                return 2;
            
            try
            {
                using (StreamReader inStream = File.OpenText(szInFileName))
                {
                    m_pCryptoObj.EncryptFile(inStream.ReadToEnd(), szOutFileName);
                }
            }
            catch (Exception ex)
            {
                writelog(ex.Message);
                writelog(ex.StackTrace);
                err = 1392;
            }
            return err;
        }

        /// <summary>
        /// Passes straight through with no logging or catch, so any exception from the Crypto
        /// Decode call reaches the caller.
        /// </summary>
        public String Decode(String szInFileName)
        {
            return m_pCryptoObj.Decode(szInFileName);
        }
        #endregion
        #region Private APIs

        /// <summary>
        /// While bEnableLog is true, appends one entry per call: a blank line, "Log Entry :" with
        /// the long date, long time and milliseconds, then the message and a dashed line.
        /// </summary>
        private void writelog(String msg)   
        {
            StreamWriter log;
            if (bEnableLog)
            {
                // The mutex is held across open, write and close so entries stay whole. The
                // finally block releases it even if the write throws, and that exception then
                // propagates to the caller.
                Module1.WaitForSingleObject(hLogAccess, INFINITE);
                try
                {
                    using (log = File.AppendText(szLogFile))
                    {
                        log.Write("\r\nLog Entry : ");   
                        // The three DateTime.Now reads are separate, so the date, time and
                        // millisecond can come from slightly different instants.
                        log.WriteLine("{0} {1}:{2}", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString(), DateTime.Now.Millisecond);
                        log.WriteLine("  :");
                        log.WriteLine("  :{0}", msg);
                        log.WriteLine("-------------------------------");   // Close the writer and underlying file.   
                        log.Close();
                    }
                }
                finally
                {
                    Module1.ReleaseMutex(hLogAccess);
                }
            }
        }
        #endregion            
        #region Constructor / Destructor

        /**
        * Dispose(bool disposing) executes in two distinct scenarios.
        * If disposing equals true, the method has been called directly
        * or indirectly by a user's code. Managed and unmanaged resources
        * can be disposed.
        * If disposing equals false, the method has been called by the
        * runtime from inside the finalizer and you should not reference
        * other objects. Only unmanaged resources can be disposed.
        */
        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path closes the log handle; the Crypto object is left as it is.
            if (disposing)
            {
                Module1.CloseHandle(hLogAccess);
            }
        }
        #endregion
        #region IDisposable implementation
        public void Dispose()
        {
            // Call the Dispose method with true as the parameter
            // to dispose all resources.
            Dispose(true);
            // Stops the runtime from running a finalizer for this object once it has been disposed
            // explicitly.
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Default database text: a root with Version 0026, an empty Password and one Profile named
        /// Auto. That profile has DHCP and automatic DNS on, zeroed addresses and every optional
        /// feature switched off.
        /// </summary>
        private static string szTemplateDatabase = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ALRIRIO_ENM_PROFILES><Version>0026</Version><Password></Password><Profile>  <Name>Auto</Name>  <LANSetting>    <DHCPEnabled>true</DHCPEnabled>    <AutoDNS>true</AutoDNS>    <IPAddress>      <nField0>0</nField0>      <nField1>0</nField1>      <nField2>0</nField2>      <nField3>0</nField3>    </IPAddress>    <SubnetMask>      <nField0>0</nField0>      <nField1>0</nField1>      <nField2>0</nField2>      <nField3>0</nField3>    </SubnetMask>    <DefaultGateway>      <nField0>0</nField0>      <nField1>0</nField1>      <nField2>0</nField2>      <nField3>0</nField3>    </DefaultGateway>    <GatewayMACAddr>      <nField0>0</nField0>      <nField1>0</nField1>      <nField2>0</nField2>      <nField3>0</nField3>      <nField4>0</nField4>      <nField5>0</nField5>    </GatewayMACAddr>    <GatewayIPAddr>      <nField0>0</nField0>      <nField1>0</nField1>      <nField2>0</nField2>      <nField3>0</nField3>    </GatewayIPAddr>    <PriDNSAddress>      <nField0>0</nField0>      <nField1>0</nField1>      <nField2>0</nField2>      <nField3>0</nField3>    </PriDNSAddress>    <SecDNSAddress>      <nField0>0</nField0>      <nField1>0</nField1>      <nField2>0</nField2>      <nField3>0</nField3>    </SecDNSAddress>  </LANSetting>  <WLANSetting>    <SSIDCount>0</SSIDCount>    <APSetting>    </APSetting>    <DHCPEnabled>true</DHCPEnabled>    <AutoDNS>true</AutoDNS>    <IPAddress>      <nField0>0</nField0>      <nField1>0</nField1>      <nField2>0</nField2>      <nField3>0</nField3>    </IPAddress>    <SubnetMask>      <nField0>0</nField0>      <nField1>0</nField1>      <nField2>0</nField2>      <nField3>0</nField3>    </SubnetMask>    <DefaultGateway>      <nField0>0</nField0>      <nField1>0</nField1>      <nField2>0</nField2>      <nField3>0</nField3>    </DefaultGateway>    <PriDNSAddress>      <nField0>0</nField0>      <nField1>0</nField1>      <nField2>0</nField2>      <nField3>0</nField3>    </PriDNSAddress>    <SecDNSAddress>      <nField0>0</nField0>      <nField1>0</nField1>      <nField2>0</nField2>      <nField3>0</nField3>    </SecDNSAddress>  </WLANSetting>  <UsePPPoE>false</UsePPPoE>  <PPPoESetting>    <UseCustomizeProgram>false</UseCustomizeProgram>    <CustomProgramPath></CustomProgramPath>    <ConnName></ConnName>    <RASENTRY></RASENTRY>    <RASCREDENTIALS></RASCREDENTIALS>  </PPPoESetting>  <UseWindowsFirewall>false</UseWindowsFirewall>  <UseProxy>false</UseProxy>  <ProxySetting>    <AutoDetectEnabled>false</AutoDetectEnabled>    <UseAutoConfigScript>false</UseAutoConfigScript>    <AutoConfigScriptAddress></AutoConfigScriptAddress>    <UseProxyServer>false</UseProxyServer>    <ProxyServerAddress></ProxyServerAddress>    <Serverport></Serverport>  </ProxySetting>  <UseSharedFolder>false</UseSharedFolder>  <SharedFolderSetting>    <SharedFolderCount>0</SharedFolderCount>  </SharedFolderSetting>  <UsePrinter>false</UsePrinter>  <DefaultPrinter></DefaultPrinter>  <UseProgram>false</UseProgram>  <ProgramSetting>    <ProgramCount>0</ProgramCount>  </ProgramSetting>  <Use3GGPRS>false</Use3GGPRS>  <GPRS3GSetting>    <ConnName></ConnName>    <ModemName></ModemName>    <UserName></UserName>    <Password></Password>    <PhoneNumber>*99***1#</PhoneNumber>    <Apn>internet</Apn>  </GPRS3GSetting></Profile></ALRIRIO_ENM_PROFILES>";
    }
}
