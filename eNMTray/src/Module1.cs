using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Native functions the tray calls: the Windows API (kernel32.dll, user32.dll, wtsapi32.dll) and the program's
/// own helpers for the blocks it allocates with Marshal.AllocHGlobal.
/// </summary>
internal static class Module1
{
    /// <summary>
    /// The blink frame shown last (0 or 1).
    /// </summary>
    public static int nBlinkIconIndex = 0;

    [DllImport("kernel32.dll")]
    public unsafe static extern int CloseHandle(void* hObject);

    [DllImport("kernel32.dll")]
    public unsafe static extern int SetEvent(void* hEvent);

    [DllImport("kernel32.dll")]
    public unsafe static extern int ResetEvent(void* hEvent);

    [DllImport("kernel32.dll")]
    public static extern void Sleep(uint dwMilliseconds);

    [DllImport("kernel32.dll")]
    public unsafe static extern void* CreateEventW(void* lpEventAttributes, int bManualReset, int bInitialState, char* lpName);

    [DllImport("kernel32.dll")]
    public unsafe static extern uint WaitForSingleObject(void* hHandle, uint dwMilliseconds);

    [DllImport("kernel32.dll")]
    public unsafe static extern uint WaitForMultipleObjects(uint nCount, void** lpHandles, int bWaitAll, uint dwMilliseconds);

    [DllImport("user32.dll", EntryPoint = "FindWindow")]
    public unsafe static extern HWND__* FindWindow(string lpClassName, string lpWindowName);

    [DllImport("user32.dll", EntryPoint = "PostMessage")]
    public unsafe static extern int PostMessage(HWND__* hWnd, int msg, int wParam, int lParam);

    [DllImport("wtsapi32.dll")]
    public unsafe static extern int WTSRegisterSessionNotification(HWND__* hWnd, uint dwFlags);

    [DllImport("wtsapi32.dll")]
    public unsafe static extern int WTSUnRegisterSessionNotification(HWND__* hWnd);

    /// <summary>
    /// Frees a block the tray allocated (strings, scan lists).
    /// </summary>
    public unsafe static void apb(void* p)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    public unsafe static void delete(void* p)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    /// <summary>
    /// Frees a list buffer of the form (menu items shown).
    /// </summary>
    public unsafe static void DeleteBuffer(void* p)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    /// <summary>
    /// Copies at most nSize - 1 chars of the null-terminated szSrc and terminates szDst. Returns 0,
    /// or 22 (EINVAL) when a pointer is null or nSize is 0, or 34 (ERANGE) when szSrc does not fit,
    /// leaving szDst empty.
    /// </summary>
    public unsafe static int wcscpy_s(char* szDst, ulong nSize, char* szSrc)
    {
        if (szDst == null || nSize == 0)
        {
            return 22;
        }
        if (szSrc == null)
        {
            *szDst = '\0';
            return 22;
        }
        ulong i = 0;
        while (szSrc[i] != '\0')
        {
            if (i + 1 >= nSize)
            {
                *szDst = '\0';
                return 34;
            }
            szDst[i] = szSrc[i];
            i++;
        }
        szDst[i] = '\0';
        return 0;
    }

    public unsafe static void aoz(AssignableBlockA* pDst, AssignableBlockA* pSrc)
    {
        Buffer.MemoryCopy(pSrc, pDst, sizeof(AssignableBlockA), sizeof(AssignableBlockA));
    }

    public unsafe static void apa(AssignableBlockB* pDst, AssignableBlockB* pSrc)
    {
        Buffer.MemoryCopy(pSrc, pDst, sizeof(AssignableBlockB), sizeof(AssignableBlockB));
    }

    /// <summary>
    /// Suspends the watcher behind a CMediaStatus block; nonzero when it was running.
    /// </summary>
    public unsafe static int apv(CMediaStatus* pWatcher)
    {
        CMediaStatusWatcher watcher = CMediaStatusWatcher.FromBlock(pWatcher);
        if (watcher == null)
        {
            return 0;
        }
        return watcher.Suspend();
    }

    /// <summary>
    /// Resumes the watcher behind a CMediaStatus block; nonzero when it was suspended.
    /// </summary>
    public unsafe static int apw(CMediaStatus* pWatcher)
    {
        CMediaStatusWatcher watcher = CMediaStatusWatcher.FromBlock(pWatcher);
        if (watcher == null)
        {
            return 0;
        }
        return watcher.Resume();
    }

    /// <summary>
    /// Delivers a message to the window procedure of this program's control that owns hWnd and
    /// returns its result; 0 when no control of this program owns the handle.
    /// </summary>
    public unsafe static long SendMessageW(HWND__* hWnd, uint Msg, ulong wParam, long lParam)
    {
        Control control = Control.FromHandle((IntPtr)hWnd);
        if (control == null)
        {
            return 0;
        }
        Message m = Message.Create((IntPtr)hWnd, (int)Msg, (IntPtr)(long)wParam, (IntPtr)lParam);
        control.WindowTarget.OnMessage(ref m);
        return (long)m.Result;
    }
}
