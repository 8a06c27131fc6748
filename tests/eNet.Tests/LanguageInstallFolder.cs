using System;
using System.IO;
using Microsoft.Win32;

/// <summary>
/// Points HKLM InstallPath at a temporary folder holding the shipped language file; Dispose puts
/// the old value back and removes the folder.
/// </summary>
internal sealed class LanguageInstallFolder : IDisposable
{
    private const string KEY = "software\\Alririo\\Empowering Technology 2.5\\Framework\\Plugins\\eNet";
    private readonly string m_szDir;
    private readonly object m_oldPath;

    public LanguageInstallFolder()
    {
        m_szDir = Path.Combine(Path.GetTempPath(), "install-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(m_szDir);
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eNetLanguage.xml"), Path.Combine(m_szDir, "eNetLanguage.xml"));
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KEY))
        {
            m_oldPath = key.GetValue("InstallPath");
            key.SetValue("InstallPath", m_szDir);
        }
    }

    public void Dispose()
    {
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KEY))
        {
            if (m_oldPath != null)
                key.SetValue("InstallPath", m_oldPath);
            else
                key.DeleteValue("InstallPath");
        }
        Directory.Delete(m_szDir, true);
    }
}
