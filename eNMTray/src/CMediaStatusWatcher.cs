using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// The watcher a CMediaStatus block stands for. The block holds a GCHandle to this object in its
/// first bytes; the object polls the operational status of one network adapter on its own thread
/// and raises LinkChanged when the link goes up or down.
/// </summary>
internal class CMediaStatusWatcher
{
    public const int CONN_TYPE_LAN = 0;
    public const int CONN_TYPE_WLAN = 1;

    /// <summary>
    /// Poll period in milliseconds.
    /// </summary>
    public static int _PollElapse = 1000;

    /// <summary>
    /// Raised on the watcher's thread with the connection type and the new link state (true = up).
    /// </summary>
    public event Action<int, bool> LinkChanged;

    protected string m_strAdapterName;
    protected int m_nConnType;
    protected bool m_bLinkUp;
    protected volatile bool m_bSuspended;
    protected ManualResetEvent m_hStopEvt = new ManualResetEvent(false);
    protected Thread m_tWatchProc;

    protected CMediaStatusWatcher(string strAdapterName, int nConnType)
    {
        this.m_strAdapterName = strAdapterName;
        this.m_nConnType = nConnType;
        this.m_bLinkUp = this.IsLinkUp();
        this.m_tWatchProc = new Thread(new ThreadStart(this._WatchProc));
        this.m_tWatchProc.IsBackground = true;
        this.m_tWatchProc.Start();
    }

    /// <summary>
    /// Makes a zeroed CMediaStatus block holding a new watcher of the adapter.
    /// </summary>
    public static unsafe CMediaStatus* Create(string strAdapterName, int nConnType)
    {
        CMediaStatus* pBlock = (CMediaStatus*)Marshal.AllocHGlobal(sizeof(CMediaStatus));
        *pBlock = default(CMediaStatus);
        GCHandle handle = GCHandle.Alloc(new CMediaStatusWatcher(strAdapterName, nConnType));
        *(IntPtr*)pBlock = GCHandle.ToIntPtr(handle);
        return pBlock;
    }

    public static unsafe CMediaStatusWatcher FromBlock(CMediaStatus* pBlock)
    {
        if (pBlock == null || *(IntPtr*)pBlock == IntPtr.Zero)
        {
            return null;
        }
        return (CMediaStatusWatcher)GCHandle.FromIntPtr(*(IntPtr*)pBlock).Target;
    }

    /// <summary>
    /// Stops the watcher and frees its block.
    /// </summary>
    public static unsafe void Release(CMediaStatus* pBlock)
    {
        CMediaStatusWatcher watcher = FromBlock(pBlock);
        if (watcher != null)
        {
            watcher.m_hStopEvt.Set();
            watcher.m_tWatchProc.Join();
            GCHandle.FromIntPtr(*(IntPtr*)pBlock).Free();
        }
        Marshal.FreeHGlobal((IntPtr)pBlock);
    }

    public bool IsLinkUp()
    {
        foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
        {
            if (adapter.Name == this.m_strAdapterName)
            {
                return adapter.OperationalStatus == OperationalStatus.Up;
            }
        }
        return false;
    }

    /// <summary>
    /// 1 when the watcher was running and is now suspended, 0 otherwise.
    /// </summary>
    public int Suspend()
    {
        if (!this.m_tWatchProc.IsAlive || this.m_bSuspended)
        {
            return 0;
        }
        this.m_bSuspended = true;
        return 1;
    }

    /// <summary>
    /// 1 when the watcher was suspended and runs again, 0 otherwise.
    /// </summary>
    public int Resume()
    {
        if (!this.m_tWatchProc.IsAlive || !this.m_bSuspended)
        {
            return 0;
        }
        this.m_bSuspended = false;
        return 1;
    }

    private void _WatchProc()
    {
        while (!this.m_hStopEvt.WaitOne(_PollElapse))
        {
            if (this.m_bSuspended)
            {
                continue;
            }
            bool bLinkUp = this.IsLinkUp();
            if (bLinkUp != this.m_bLinkUp)
            {
                this.m_bLinkUp = bLinkUp;
                Action<int, bool> linkChanged = this.LinkChanged;
                if (linkChanged != null)
                {
                    linkChanged(this.m_nConnType, bLinkUp);
                }
            }
        }
    }
}
