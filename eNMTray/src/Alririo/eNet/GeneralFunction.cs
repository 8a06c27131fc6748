/*
 * Static helpers for the tray program. They read the eNet install folder and a debug flag from
 * HKLM, append timestamped lines to a per-user log file, and map wireless signal readings onto
 * quality and level enums. GetDebug sets the shared _bWriteLog flag that Debug returns, so the
 * flag stays false until GetDebug runs. writeLog does not check that flag itself.
 */
using System;
using Microsoft.Win32;
using System.Threading;
using System.IO;

namespace Alririo.eNet
{
    class GeneralFunction
    {
        /// <summary>
        /// Named, so other processes that open a mutex of this name wait on the same lock, not just
        /// threads of this process.
        /// </summary>
        public static Mutex _LogMutex = new Mutex(false, "MutexForTrayLogFile");
        public static bool _bWriteLog = false;

        public static String GetInstallPath()
        {
            RegistryKey oKey = Registry.LocalMachine.OpenSubKey(@"software\Alririo\Empowering Technology 2.5\Framework\Plugins\eNet");

            if (null == oKey)
            {
                return null;
            }

            return (String)oKey.GetValue(@"InstallPath");
        }

        /// <summary>
        /// The folder is copied with a 260-character limit, so szAppRoot must point to at least 260
        /// writable chars. Returns false when the key or the value is absent.
        /// </summary>
        public unsafe static bool GetInstallPath(char* szAppRoot)
        {
            RegistryKey oKey = Registry.LocalMachine.OpenSubKey(@"software\Alririo\Empowering Technology 2.5\Framework\Plugins\eNet");
            String szInstallFolder = null;
            if (null != oKey)
            {
                szInstallFolder = (String)oKey.GetValue(@"InstallPath");
            }

            if (null != szInstallFolder)
            {
                // The string is copied into unmanaged memory so wcscpy_s gets a native pointer.
                // That memory is freed right after the copy.
                char* szTmp = (char*)(System.Runtime.InteropServices.Marshal.StringToHGlobalAuto(szInstallFolder)).ToPointer();
                Module1.wcscpy_s(szAppRoot, 260, szTmp);
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)szTmp);
                return true;
            }

            return false;
        }

        public static void GetDebug()
        {
            RegistryKey oKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Alririo\Empowering Technology 2.5\Log\eNet");
            
            if (null == oKey)
            {
                _bWriteLog = false;
                return;
            }
            try
            {
                int iValue = 0;
                // The cast throws when the value is missing or is not an integer. The catch turns
                // that into logging off. Any nonzero value, such as 1 or 5, turns logging on.
                iValue = (int)oKey.GetValue(@"Tray");
                
                if (0 == iValue)
                {
                    _bWriteLog = false;
                }
                else
                {
                    _bWriteLog = true;
                }
            }
            catch(Exception)
            {
                _bWriteLog = false;
            }

            return;
        }

        public static bool Debug()
        {
            return _bWriteLog;
        }

        public static void writeLog(string strMsg)
        {
            // The mutex is held across the directory check and all the appends so that lines from
            // parallel writers do not interleave. The finally releases it when a step throws.
            _LogMutex.WaitOne();
            try
            {
                DateTime now = DateTime.Now;

                RegistryKey oKey = Registry.LocalMachine.OpenSubKey(@"software\Alririo\Empowering Technology 2.5\Framework");
                // A missing Framework key or BaseFolder value makes this throw to the caller,
                // after the finally has released the mutex.
                String szLogPath = (String)oKey.GetValue(@"BaseFolder");
                szLogPath = szLogPath + @"\Logs";
                if (false == Directory.Exists(szLogPath))
                {
                    Directory.CreateDirectory(szLogPath);
                }

                // Each Windows user gets a separate file, for example eNet_Tray(<user>).log.
                String szLogFile = szLogPath + @"\eNet_Tray(" + Environment.UserName + ").log";

                // Each append opens and closes the file. A line looks like "[<now> MS: 123]
                // message", followed by a newline.
                File.AppendAllText(szLogFile, @"[");
                File.AppendAllText(szLogFile, now.ToString());
                File.AppendAllText(szLogFile, @" MS: ");
                int iMSec = now.Millisecond;
                File.AppendAllText(szLogFile, iMSec.ToString());
                File.AppendAllText(szLogFile, @"] ");
                File.AppendAllText(szLogFile, strMsg);
                File.AppendAllText(szLogFile, Environment.NewLine);
            }
            finally
            {
                _LogMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Values fall into bands 14 wide. For example, 50 is in [42,56), giving QUALITY3. Values
        /// from 84 to 100 give QUALITY6, while values above 100 keep the initial QUALITY0.
        /// </summary>
        public static _ALRIRIO_SIG_QUALITY WlanSignalQuality(uint uSignal)
        {
            float fSignal;
            _ALRIRIO_SIG_QUALITY eRet = _ALRIRIO_SIG_QUALITY._QUALITY0;
            fSignal = (float)uSignal;
            if (fSignal < 14.0)
                eRet = _ALRIRIO_SIG_QUALITY._QUALITY0;
            else if (fSignal >= 14.0 && fSignal < 28.0)
                eRet = _ALRIRIO_SIG_QUALITY._QUALITY1;
            else if (fSignal >= 28.0 && fSignal < 42.0)
                eRet = _ALRIRIO_SIG_QUALITY._QUALITY2;
            else if (fSignal >= 42.0 && fSignal < 56.0)
                eRet = _ALRIRIO_SIG_QUALITY._QUALITY3;
            else if (fSignal >= 56.0 && fSignal < 70.0)
                eRet = _ALRIRIO_SIG_QUALITY._QUALITY4;
            else if (fSignal >= 70.0 && fSignal < 84.0)
                eRet = _ALRIRIO_SIG_QUALITY._QUALITY5;
            else if (fSignal >= 84.0)
                eRet = (uSignal > 100) ? eRet : _ALRIRIO_SIG_QUALITY._QUALITY6;
            return eRet;
        }
        /// <summary>
        /// The ranges cover every integer up to 0 with no gaps. For example, -70 gives LEVEL3 and
        /// -90 gives LEVEL0. Any positive value falls through to LEVEL0.
        /// </summary>
        public static ALRIRIO_SIG_LEVEL WlanSignalLevel(int lRssi)
        {
            if (lRssi <= -90)
                return ALRIRIO_SIG_LEVEL._LEVEL0;
            if (lRssi >= -89 && lRssi <= -81)
                return ALRIRIO_SIG_LEVEL._LEVEL1;
            if (lRssi >= -80 && lRssi <= -74)
                return ALRIRIO_SIG_LEVEL._LEVEL2;
            if (lRssi >= -73 && lRssi <= -68)
                return ALRIRIO_SIG_LEVEL._LEVEL3;
            if (lRssi >= -67 && lRssi <= -58)
                return ALRIRIO_SIG_LEVEL._LEVEL4;
            return (lRssi >= -57 && lRssi <= 0) ? ALRIRIO_SIG_LEVEL._LEVEL5 : ALRIRIO_SIG_LEVEL._LEVEL0;
        }
    }
}
