using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LorbeDex.UI
{
    /// <summary>
    /// Group states of a palette: the header is shown unless hidden (LVGS_NOHEADER), and
    /// Collapsible is LVGS_COLLAPSIBLE.
    /// </summary>
    [Flags]
    public enum ListViewGroupState
    {
        ShowHeader = 0,
        Collapsible = 8
    }

    /// <summary>
    /// A ListView whose groups can be collapsed and carry header images. Both go through the
    /// Windows list view messages; elsewhere (Mono) the groups stay as they are.
    /// </summary>
    public class ListViewExtended : ListView
    {
        private const int LVM_SETIMAGELIST = 0x1003;
        private const int LVM_SETGROUPINFO = 0x1000 + 147;
        private const int LVSIL_GROUPHEADER = 3;
        private const int LVGF_STATE = 4;
        private const int LVGF_GROUPID = 0x10;

        private ImageList _groupImageList;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct LVGROUP
        {
            public int cbSize;
            public int mask;
            public IntPtr pszHeader;
            public int cchHeader;
            public IntPtr pszFooter;
            public int cchFooter;
            public int iGroupId;
            public int stateMask;
            public int state;
            public int uAlign;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref LVGROUP lParam);

        private static bool OnWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// Images for the group headers.
        /// </summary>
        public ImageList GroupImageList
        {
            get { return _groupImageList; }
            set
            {
                _groupImageList = value;
                if (OnWindows && IsHandleCreated)
                {
                    SendMessage(Handle, LVM_SETIMAGELIST, (IntPtr)LVSIL_GROUPHEADER, value == null ? IntPtr.Zero : value.Handle);
                }
            }
        }

        /// <summary>
        /// Sets the state of every group.
        /// </summary>
        public void SetGroupState(ListViewGroupState state)
        {
            if (!OnWindows || !IsHandleCreated)
            {
                return;
            }
            for (int i = 0; i < Groups.Count; i++)
            {
                LVGROUP group = new LVGROUP();
                group.cbSize = Marshal.SizeOf(typeof(LVGROUP));
                group.mask = LVGF_STATE | LVGF_GROUPID;
                // The id Windows knows a group by is internal to ListViewGroup.
                group.iGroupId = (int)typeof(ListViewGroup).GetProperty("ID", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Groups[i], null);
                group.stateMask = (int)state;
                group.state = (int)state;
                SendMessage(Handle, LVM_SETGROUPINFO, (IntPtr)group.iGroupId, ref group);
            }
        }
    }
}
