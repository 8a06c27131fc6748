/*
 * Declares the kernel32 and shell32 functions PfMgrAPI calls with raw pointers, for waiting on,
 * releasing and closing its log mutex and for looking up system folder paths.
 */
using System.Runtime.InteropServices;

/// <summary>
/// The Windows API functions PfMgrAPI calls.
/// </summary>
internal static unsafe class Module1
{
    [DllImport("kernel32.dll")]
    public static extern int CloseHandle(void* hObject);

    [DllImport("kernel32.dll")]
    public static extern uint WaitForSingleObject(void* hHandle, uint dwMilliseconds);

    [DllImport("kernel32.dll")]
    public static extern int ReleaseMutex(void* hMutex);

    /// <summary>
    /// The buffer must hold MAX_PATH characters, and the HRESULT is zero on success.
    /// </summary>
    [DllImport("shell32.dll")]
    public static extern int SHGetFolderPathW(void* hwnd, int csidl, void* hToken, uint dwFlags, char* pszPath);
}
