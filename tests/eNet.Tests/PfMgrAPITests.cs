/*
 * Exercises PfMgrAPI on a profile database that the constructor makes fresh for each test by
 * encoding a two-profile XML into profiles.dat. Each test then reads, lists, exports, edits,
 * checksums or extends that database through char-pointer calls, checking return codes and the
 * decoded XML. Dispose releases the API and removes the folder, so no two tests share a database.
 * The missing-file cases use none.dat, which no test creates: Encode returns 2 for a missing
 * source, and the list, export, edit and checksum calls return 87.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using eNet;
using Xunit;

public unsafe class PfMgrAPITests : IDisposable
{
    /// <summary>
    /// Decode must give back exactly this string, and name listings follow its element order: Auto,
    /// then Office.
    /// </summary>
    private const string PLAIN = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ALRIRIO_ENM_PROFILES><Version>0026</Version>"
        + "<Profile><Name>Auto</Name></Profile><Profile><Name>Office</Name></Profile></ALRIRIO_ENM_PROFILES>";

    private readonly string m_szDir;
    private readonly string m_szDb;
    private readonly PfMgrAPI m_api = new PfMgrAPI();

    public PfMgrAPITests()
    {
        m_szDir = Path.Combine(Path.GetTempPath(), "pfmgr-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(m_szDir);
        File.WriteAllText(Path.Combine(m_szDir, "plain.xml"), PLAIN);
        m_szDb = Path.Combine(m_szDir, "profiles.dat");
        // Every test relies on this Encode succeeding with 0 before it runs.
        Assert.Equal(0, m_api.Encode(Path.Combine(m_szDir, "plain.xml"), m_szDb));
    }

    public void Dispose()
    {
        m_api.Dispose();
        Directory.Delete(m_szDir, true);
    }

    /// <summary>
    /// Pins the path so it can be passed as char*, asserts a 0 return, and returns the names in
    /// database order.
    /// </summary>
    private Collection<string> Names(string szDb)
    {
        Collection<string> names = new Collection<string>();
        fixed (char* pDb = szDb)
            Assert.Equal(0, m_api.getAllProfileNames(pDb, names));
        return names;
    }

    // A profile block of ALRIRIO_ENM_PROFILE size starting with the name as null-terminated UTF-16.
    private static char[] Block(string szName)
    {
        // 32268 bytes is 16134 chars, and the new array is all zeros, so the char after the name
        // acts as its terminator.
        char[] block = new char[32268 / 2];
        szName.CopyTo(0, block, 0, szName.Length);
        return block;
    }

    [Fact]
    public void EncodedDatabase_IsReadAndExported()
    {
        string szMissing = Path.Combine(m_szDir, "none.dat");
        // The encoded file differs from the plain XML, yet Decode restores it as the identical
        // string.
        Assert.NotEqual(PLAIN, File.ReadAllText(m_szDb));
        Assert.Equal(PLAIN, m_api.Decode(m_szDb));
        // A missing source makes Encode return 2, and the existing database stays readable, as the
        // listing on the next line shows.
        Assert.Equal(2, m_api.Encode(szMissing, m_szDb));
        Assert.Equal(new[] { "Auto", "Office" }, Names(m_szDb));
        fixed (char* pDb = m_szDb, pMissing = szMissing, pOffice = "oFFICE", pHome = "Home")
        {
            Assert.True(m_api.iseNMProfileDatabase(pDb));
            Assert.True(m_api.isProfileDatabaseExisted(pDb));
            Assert.False(m_api.isProfileDatabaseExisted(pMissing));
            // Lookup ignores case, so oFFICE matches Office.
            Assert.True(m_api.isProfileExist(pDb, pOffice));
            Assert.False(m_api.isProfileExist(pDb, pHome));
            Assert.Equal(87, m_api.getAllProfileNames(pMissing, new Collection<string>()));

            // Export writes the decoded XML beside the database under the same base name with
            // .xml; TrimEnd tolerates trailing whitespace after it.
            Assert.Equal(0, m_api.exportProfile2Txt(pDb));
            Assert.Equal(PLAIN, File.ReadAllText(Path.Combine(m_szDir, "profiles.xml")).TrimEnd());
            Assert.Equal(87, m_api.exportProfile2Txt(pMissing));
        }

        // A database whose XML has no ALRIRIO_ENM_PROFILES element is not a profile database.
        string szOther = Path.Combine(m_szDir, "other.dat");
        File.WriteAllText(Path.Combine(m_szDir, "other.xml"), "<Other/>");
        // The return code is not checked here; only the root element matters for the assertion
        // below.
        m_api.Encode(Path.Combine(m_szDir, "other.xml"), szOther);
        fixed (char* pOther = szOther)
            Assert.False(m_api.iseNMProfileDatabase(pOther));
    }

    [Fact]
    public void Profiles_AreAddedModifiedAndDeleted()
    {
        string szMissing = Path.Combine(m_szDir, "none.dat");
        // The Block arrays are profile-sized records holding only a name, while the plain strings
        // are bare names for lookup by modify and delete.
        fixed (char* pDb = m_szDb, pMissing = szMissing, pHome = Block("Home"), pAuto = Block("AUTO"), pWork = Block("Work"))
        fixed (char* pOffice = "office", pWorkName = "work", pNobody = "Nobody")
        {
            // A new name is appended last, and the stored profile has DHCPEnabled set to true
            // under LANSetting even though the block sets only the name.
            Assert.Equal(0, m_api.addProfileData(pDb, pHome));
            Assert.Equal(new[] { "Auto", "Office", "Home" }, Names(m_szDb));
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(m_api.Decode(m_szDb));
            Assert.Equal("true", doc.SelectSingleNode("//Profile[Name='Home']/LANSetting/DHCPEnabled").InnerText);

            // Adding a name that exists (case ignored) replaces that profile.
            Assert.Equal(0, m_api.addProfileData(pDb, pAuto));
            Assert.Equal(new[] { "Office", "Home", "AUTO" }, Names(m_szDb));

            // Office is found regardless of case and removed, and the replacement is appended, so
            // Work ends up last rather than in Office's place: Office, Home, AUTO becomes Home,
            // AUTO, Work.
            Assert.Equal(0, m_api.modifyProfileData(pDb, pOffice, pWork));
            Assert.Equal(new[] { "Home", "AUTO", "Work" }, Names(m_szDb));

            // Deletion also matches names regardless of case; an unknown name returns 3.
            Assert.Equal(0, m_api.deleteProfileData(pDb, pWorkName));
            Assert.Equal(new[] { "Home", "AUTO" }, Names(m_szDb));
            Assert.Equal(3, m_api.deleteProfileData(pDb, pNobody));

            // When the database file is missing, add, modify and delete each return 87 before
            // using their other arguments.
            Assert.Equal(87, m_api.addProfileData(pMissing, pHome));
            Assert.Equal(87, m_api.modifyProfileData(pMissing, pOffice, pHome));
            Assert.Equal(87, m_api.deleteProfileData(pMissing, pNobody));
        }
    }

    [Fact]
    public void CheckSum_RoundTripsAndZeroStripsIt()
    {
        byte[] original = File.ReadAllBytes(m_szDb);
        uint uCheckSum = 0;
        fixed (char* pDb = m_szDb, pMissing = Path.Combine(m_szDir, "none.dat"))
        {
            // A nonzero checksum grows the file by exactly 4 bytes and is read back unchanged.
            Assert.Equal(0, m_api.WriteCheckSum(pDb, 0xCAFE1234));
            Assert.Equal(original.Length + 4, new FileInfo(m_szDb).Length);
            Assert.Equal(0, m_api.ReadCheckSum(pDb, &uCheckSum));
            Assert.Equal(0xCAFE1234, uCheckSum);

            // Writing 0 removes those 4 bytes, leaving the file byte-for-byte as before.
            Assert.Equal(0, m_api.WriteCheckSum(pDb, 0));
            Assert.Equal(original, File.ReadAllBytes(m_szDb));
            Assert.Equal(87, m_api.WriteCheckSum(pMissing, 1));
            Assert.Equal(87, m_api.ReadCheckSum(pMissing, &uCheckSum));
        }
    }

    [Fact]
    public void APSetting_IsAppendedUnderTheRoot()
    {
        fixed (char* pDb = m_szDb)
        {
            // The fragment becomes a child of the root element; an empty fragment is rejected with
            // 87 and adds nothing.
            Assert.Equal(0, m_api.addAPSetting(pDb, "<WLANProfile><name>Cafe</name></WLANProfile>"));
            Assert.Equal(87, m_api.addAPSetting(pDb, String.Empty));
        }
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(m_api.Decode(m_szDb));
        Assert.Equal("Cafe", doc.SelectSingleNode("/ALRIRIO_ENM_PROFILES/WLANProfile/name").InnerText);
    }

    [Fact]
    public void FolderPaths_ComeFromTheShell()
    {
        Environment.SetEnvironmentVariable("WIN32_STUB_DIR", m_szDir);
        // Each line pairs an id with a path, and the calls below read their paths from this file
        // in the WIN32_STUB_DIR folder.
        File.WriteAllText(Path.Combine(m_szDir, "folders"), "0x24 /srv/windows\n0x26 /srv/program files\n");
        // 260 chars on the stack; new string(char*) reads up to the terminating null that each
        // call writes.
        char* path = stackalloc char[260];
        m_api.getWindowPath(path);
        Assert.Equal("/srv/windows", new string(path));
        m_api.getProgramFilePath(path);
        Assert.Equal("/srv/program files", new string(path));
    }
}
