/*
 * Wraps native window calls for Windows CE and desktop Windows. The platform is checked at run
 * time to pick between the coredll.dll and user32.dll entry points. The static constructor detects
 * a Pocket PC once and caches the result. Bounds and top-most changes go through one SetWindowPos
 * wrapper. The taskbar helpers find the "HHTaskBar" window, then move it, restore it or push it to
 * the bottom of the Z order.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace CylaLia.Tools.Desktop
{
  public static class Platform
  {
    #region DllImport

    /// <summary>
    /// This is used only to query the platform type string, written into the caller's
    /// StringBuilder.
    /// </summary>
    [DllImport("Coredll.dll", EntryPoint = "SystemParametersInfoW", CharSet = CharSet.Unicode)]
    private static extern int SystemParametersInfo4Strings(UInt32 uiAction,
       UInt32 uiParam, StringBuilder pvParam, UInt32 fWinIni);

    /// <summary>
    /// The CE and desktop imports share one signature and are chosen by the private wrappers below.
    /// </summary>
    [DllImport("coredll.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Unicode)]
    private static extern bool SetWindowPos_CE(IntPtr hWnd, IntPtr hWndInsertAfter,
        int X, int Y, int cx, int cy, UInt32 uFlags);

    [DllImport("user32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Unicode)]
    private static extern bool SetWindowPos_DSK(IntPtr hWnd, IntPtr hWndInsertAfter,
        int X, int Y, int cx, int cy, UInt32 uFlags);

    [DllImport("coredll.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Unicode)]
    private static extern uint GetWindowLong_CE(IntPtr hWnd, int nIndex);

    [DllImport("user32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Unicode)]
    private static extern uint GetWindowLong_DSK(IntPtr hWnd, int nIndex);

    /// <summary>
    /// FindWindow, MoveWindow and GetWindowRect are bound only to coredll.dll and have no desktop
    /// counterpart.
    /// </summary>
    [DllImport("coredll.dll", EntryPoint = "FindWindow")]
    private static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

    [DllImport("coredll.dll", EntryPoint = "MoveWindow")]
    private static extern Int32 MoveWindow(IntPtr hwnd, Int32 X, Int32 Y,
        Int32 nWidth, Int32 nHeight, Boolean bRepaint);

    [DllImport("coredll.dll", EntryPoint = "GetWindowRect")]
    private static extern Int32 GetWindowRect(IntPtr hWnd, ref RECT lpRect);
    /// <summary>
    /// Sequential layout matches the native RECT of four edge coordinates.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct RECT
    {
      public int left;
      public int top;
      public int right;
      public int bottom;

      /// <summary>
      /// Edges become size. For example, left 0, top 294, right 240, bottom 320 gives X 0, Y 294,
      /// width 240, height 26.
      /// </summary>
      public Rectangle ToRectangle()
      {
        return new Rectangle(left, top, right - left, bottom - top);
      }
    }

    #endregion

    #region IsPocketPC

    private static bool m_isPocketPC = false;

    internal static bool IsPocketPC
    {
      get { return m_isPocketPC; }
    }

    /// <summary>
    /// The result is computed once per process; non-CE platforms are never Pocket PC.
    /// </summary>
    static Platform()
    {
      if (Environment.OSVersion.Platform == PlatformID.WinCE)
        m_isPocketPC = GetPocketPC();
      else
        m_isPocketPC = false;
    }

    /// <summary>
    /// The buffer capacity (50) is passed as the size argument. The returned text is compared to
    /// "PocketPC" ignoring case.
    /// </summary>
    private static bool GetPocketPC()
    {
      StringBuilder platformType = new StringBuilder(50);
      SystemParametersInfo4Strings(SPI_GETPLATFORMTYPE, (UInt32)platformType.Capacity,
             platformType, 0);
      return String.Compare(platformType.ToString(), "PocketPC", true) == 0;

    }

    #endregion

    #region SetBounds

    /// <summary>
    /// These are the special insert-after handles SetWindowPos accepts for Z-order placement.
    /// </summary>
    private static IntPtr HWND_TOP = IntPtr.Zero;
    private static IntPtr HWND_TOPMOST = new IntPtr(-1);
    private static IntPtr HWND_NOTOPMOST = new IntPtr(-2);
    private static IntPtr HWND_BOTTOM = new IntPtr(1);
    private const UInt32 SPI_GETPLATFORMTYPE = 257;
    private const UInt32 SWP_NOSIZE = 0x0001;
    private const UInt32 SWP_NOMOVE = 0x0002;
    private const UInt32 SWP_NOACTIVATE = 0x0010;
    private const UInt32 SWP_NOZORDER = 0x0004;
    private const UInt32 WS_EX_TOPMOST = 0x00000008;
    private const int GWL_EXSTYLE = -20;

    private static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, UInt32 uFlags)
    {
      if (Environment.OSVersion.Platform == PlatformID.WinCE)
        return SetWindowPos_CE(hWnd, hWndInsertAfter, X, Y, cx, cy, uFlags);
      else
        return SetWindowPos_DSK(hWnd, hWndInsertAfter, X, Y, cx, cy, uFlags);
    }

    private static UInt32 GetWindowLong(IntPtr hWnd, int nIndex)
    {
      if (Environment.OSVersion.Platform == PlatformID.WinCE)
        return GetWindowLong_CE(hWnd, nIndex);
      else
        return GetWindowLong_DSK(hWnd, nIndex);
    }

    /// <summary>
    /// SWP_NOZORDER makes the insert-after handle irrelevant, and SWP_NOACTIVATE leaves focus where
    /// it is.
    /// </summary>
    internal static bool SetBounds(IntPtr hWnd, Rectangle r)
    {
      return SetWindowPos(hWnd, IntPtr.Zero, r.X, r.Y, r.Width, r.Height, SWP_NOZORDER | SWP_NOACTIVATE);
    }

    #endregion

    #region TopMost

    /// <summary>
    /// The result is true only when the WS_EX_TOPMOST bit is set in the extended style.
    /// </summary>
    public static bool GetTopMost(IntPtr hWnd)
    {
      return ((Platform.GetWindowLong(hWnd, GWL_EXSTYLE) & WS_EX_TOPMOST) == WS_EX_TOPMOST);
    }

    /// <summary>
    /// SWP_NOSIZE and SWP_NOMOVE make the zero coordinates ignored, so only the Z-order changes.
    /// </summary>
    public static bool SetTopMost(IntPtr hWnd, bool topMost)
    {
      return SetWindowPos(hWnd, topMost ? HWND_TOPMOST : HWND_NOTOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE);
    }

    #endregion

    /// <summary>
    /// This restores bounds such as those returned by HideTaskBar. Nothing happens if the taskbar
    /// is not found.
    /// </summary>
    internal static void ShowTaskBar(Rectangle bounds)
    {
      IntPtr taskBar = FindWindow("HHTaskBar", "");
      if (taskBar != IntPtr.Zero)
      {
        MoveWindow(taskBar, bounds.X, bounds.Y, bounds.Width, bounds.Height, false);
      }
    }

    /// <summary>
    /// The taskbar's X, width and height are kept, and its top is moved to the primary screen's
    /// bottom edge, pushing it off screen. With a 320-high screen, Y 294 becomes 320. The original
    /// rectangle is returned, or Rectangle.Empty if the taskbar is missing.
    /// </summary>
    internal static Rectangle HideTaskBar()
    {
      Rectangle r = Rectangle.Empty;
      IntPtr taskBar = FindWindow("HHTaskBar", "");
      if (taskBar != IntPtr.Zero)
      {
        RECT taskBarRect = new RECT();
        GetWindowRect(taskBar, ref taskBarRect);
        r = taskBarRect.ToRectangle();
        MoveWindow(taskBar, r.X, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Bottom, r.Width, r.Height, false);
      }
      return r;
    }

    /// <summary>
    /// Short-circuits to false when the taskbar is missing; otherwise the result is whether
    /// SetWindowPos succeeded.
    /// </summary>
    internal static bool SendBackTaskBar()
    {
      IntPtr taskBar = FindWindow("HHTaskBar", "");
      return taskBar != IntPtr.Zero &&
          SetWindowPos(taskBar, HWND_BOTTOM, 0, 0, 0, 0, SWP_NOACTIVATE | SWP_NOMOVE | SWP_NOSIZE);
    }
  }
}
