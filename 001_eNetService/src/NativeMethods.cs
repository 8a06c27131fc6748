using System;
using System.Runtime.InteropServices;

namespace eNetService
{
    internal static class NativeMethods
    {
        internal const uint PROCESS_TERMINATE = 0x0001;

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern IntPtr OpenProcess(uint dwDesiredAccess, int bInheritHandle, uint dwProcessId);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern int TerminateProcess(IntPtr hProcess, uint uExitCode);

        [DllImport("rasapi32.dll", CharSet = CharSet.Ansi)]
        internal static extern uint RasRenameEntryA(IntPtr lpszPhonebook, IntPtr lpszOldEntry, IntPtr lpszNewEntry);

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        internal static extern uint NetShareDel(IntPtr servername, IntPtr netname, uint reserved);
    }
}
