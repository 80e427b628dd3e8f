/*
 * Helpers that change Windows Forms controls and tool strip items from any thread, plus an
 * image-blending utility and a drop-down builder. Each thread-safe setter checks InvokeRequired.
 * On a worker thread it packs its own arguments into an array and calls itself again through
 * parent.Invoke, using a private delegate with a matching signature. The second call runs on the
 * UI thread, takes the direct branch and applies the change. Invoke blocks until that happens, and
 * any exception from it is discarded, so a failed marshalled update is silent while the same
 * failure on the UI thread propagates.
 */
using System.Windows.Forms;
using System.Threading;
using PELDALIA.Common.Utils;

namespace PELDALIA.Common.Utils
{
    public static class MiscForms
    {
        /// <summary>
        /// Runs function on parent's UI thread. A null function does nothing, but parent must be
        /// non-null because its InvokeRequired is read first. Exceptions thrown by function are
        /// swallowed only on the marshalled path.
        /// </summary>
        public static void PerformThreadSafe(Form parent, ThreadStart function)
        {
            if (function != null)
            {
                // When already on the UI thread the function runs directly, so a caller on that
                // thread sees its exceptions.
                if (parent.InvokeRequired)
                {
                    FuncionCallback d = new FuncionCallback(PerformThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, function }); } catch { }
                }
                else
                {
                    function();
                }
            }
        }

        /// <summary>
        /// The InvokeRequired check uses control while the marshalling goes through parent, so both
        /// must belong to the same UI thread for the re-entered call to reach the direct branch. A
        /// null control is ignored, and parent is then never touched.
        /// </summary>
        public static void SetControlVisibleThreadSafe(Form parent, Control control, bool visible)
        {
            if (control != null)
            {
                if (control.InvokeRequired)
                {
                    SetVisibleCallback d = new SetVisibleCallback(SetControlVisibleThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, control, visible }); } catch { }
                }
                else
                {
                    control.Visible = visible;
                }
            }
        }

        public static void SetControlEnabledThreadSafe(Form parent, Control control, bool enabled)
        {
            if (control != null)
            {
                if (control.InvokeRequired)
                {
                    SetEnabledCallback d = new SetEnabledCallback(SetControlEnabledThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, control, enabled }); } catch { }
                }
                else
                {
                    control.Enabled = enabled;
                }
            }
        }

        public static void SetControlTextThreadSafe(Form parent, Control control, string text)
        {
            if (control != null)
            {
                if (control.InvokeRequired)
                {
                    SetTextCallback d = new SetTextCallback(SetControlTextThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, control, text }); } catch { }
                }
                else
                {
                    control.Text = text;
                }
            }
        }

        /// <summary>
        /// Sets ForeColor only, leaving BackColor as it is.
        /// </summary>
        public static void SetControlColorThreadSafe(Form parent, Control control, System.Drawing.Color color)
        {
            if (control != null)
            {
                if (control.InvokeRequired)
                {
                    SetColorCallback d = new SetColorCallback(SetControlColorThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, control, color }); } catch { }
                }
                else
                {
                    control.ForeColor = color;
                }
            }
        }

        /// <summary>
        /// Both properties are set within one marshalled call rather than two separate Invokes.
        /// </summary>
        public static void SetControlTextAndColorThreadSafe(Form parent, Control control, string text, System.Drawing.Color color)
        {
            if (control != null)
            {
                if (control.InvokeRequired)
                {
                    SetTextAndColorCallback d = new SetTextAndColorCallback(SetControlTextAndColorThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, control, text, color }); } catch { }
                }
                else
                {
                    control.Text = text;
                    control.ForeColor = color;
                }
            }
        }

        public static void SetProgressBarStyleThreadSafe(Form parent, ProgressBar bar, ProgressBarStyle style)
        {
            if (bar != null)
            {
                if (bar.InvokeRequired)
                {
                    SetProgressBarStyleCallback d = new SetProgressBarStyleCallback(SetProgressBarStyleThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, bar, style }); } catch { }
                }
                else
                {
                    // Marquee gets Value 100 and any other style gets 0, so for example Blocks
                    // restarts empty. The value 100 stays valid only while Maximum is at least
                    // 100, which is the control's default.
                    bar.Value = style == ProgressBarStyle.Marquee ? 100 : 0;
                    bar.Style = style;
                }
            }
        }

        /// <summary>
        /// ToolStripItem is not a Control, so the owning toolstrip supplies InvokeRequired. The
        /// null check covers only toolstrip, and item must be non-null when the direct branch runs.
        /// </summary>
        public static void SetToolStripItemVisibleThreadSafe(Form parent, ToolStrip toolstrip, ToolStripItem item, bool visible)
        {
            if (toolstrip != null)
            {
                if (toolstrip.InvokeRequired)
                {
                    SetToolStripItemVisibleCallback d = new SetToolStripItemVisibleCallback(SetToolStripItemVisibleThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, toolstrip, item, visible }); } catch { }
                }
                else
                {
                    item.Visible = visible;
                }
            }
        }

        /// <summary>
        /// Takes ToolStripMenuItem because Checked is not defined on the base ToolStripItem.
        /// </summary>
        public static void SetToolStripItemCheckedThreadSafe(Form parent, ToolStrip toolstrip, ToolStripMenuItem item, bool is_checked)
        {
            if (toolstrip != null)
            {
                if (toolstrip.InvokeRequired)
                {
                    SetToolStripItemCheckedCallback d = new SetToolStripItemCheckedCallback(SetToolStripItemCheckedThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, toolstrip, item, is_checked }); } catch { }
                }
                else
                {
                    item.Checked = is_checked;
                }
            }
        }

        public static void SetToolStripItemTextThreadSafe(Form parent, ToolStrip toolstrip, ToolStripItem item, string text)
        {
            if (toolstrip != null)
            {
                if (toolstrip.InvokeRequired)
                {
                    SetToolStripItemTextCallback d = new SetToolStripItemTextCallback(SetToolStripItemTextThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, toolstrip, item, text }); } catch { }
                }
                else
                {
                    item.Text = text;
                }
            }
        }

        public static void SetToolStripItemColorThreadSafe(Form parent, ToolStrip toolstrip, ToolStripItem item, System.Drawing.Color color)
        {
            if (toolstrip != null)
            {
                if (toolstrip.InvokeRequired)
                {
                    SetToolStripItemColorCallback d = new SetToolStripItemColorCallback(SetToolStripItemColorThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, toolstrip, item, color }); } catch { }
                }
                else
                {
                    item.ForeColor = color;
                }
            }
        }

        public static void SetToolStripItemTextAndColorThreadSafe(Form parent, ToolStrip toolstrip, ToolStripItem item, string text, System.Drawing.Color color)
        {
            if (toolstrip != null)
            {
                if (toolstrip.InvokeRequired)
                {
                    SetToolStripItemTextAndColorCallback d = new SetToolStripItemTextAndColorCallback(SetToolStripItemTextAndColorThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, toolstrip, item, text, color }); } catch { }
                }
                else
                {
                    item.Text = text;
                    item.ForeColor = color;
                }
            }
        }

        /// <summary>
        /// Overload of the ProgressBar version for tool strip bars. It resolves the bar by bar.Name
        /// in toolstrip.Items, so the bar must be named and held by that toolstrip.
        /// </summary>
        public static void SetProgressBarStyleThreadSafe(Form parent, ToolStrip toolstrip, ToolStripProgressBar bar, ProgressBarStyle style)
        {
            if (toolstrip != null)
            {
                if (toolstrip.InvokeRequired)
                {
                    SetToolStripProgressBarStyleCallback d = new SetToolStripProgressBarStyleCallback(SetProgressBarStyleThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, toolstrip, bar, style }); } catch { }
                }
                else
                {
                    // The string indexer returns null when no item has that name, and the as cast
                    // yields null for an item that is not a progress bar; either way the next line
                    // throws NullReferenceException.
                    ToolStripProgressBar p = toolstrip.Items[bar.Name] as ToolStripProgressBar;
                    p.Value = style == ProgressBarStyle.Marquee ? 100 : 0;
                    p.Style = style;
                }
            }
        }

        public static void SetProgressBarStyleValueThreadSafe(Form parent, ToolStrip toolstrip, ToolStripProgressBar bar, ProgressBarStyle style, int value)
        {
            if (toolstrip != null)
            {
                if (toolstrip.InvokeRequired)
                {
                    SetToolStripProgressBarStyleValueCallback d = new SetToolStripProgressBarStyleValueCallback(SetProgressBarStyleValueThreadSafe);
                    try { parent.Invoke(d, new object[] { parent, toolstrip, bar, style, value }); } catch { }
                }
                else
                {
                    // Unlike the overload above, the direct cast throws InvalidCastException when
                    // the named item is another kind, while a missing name still gives null.
                    ToolStripProgressBar p = (ToolStripProgressBar)toolstrip.Items[bar.Name];
                    // value must lie within the bar's Minimum to Maximum range, or the assignment
                    // throws ArgumentOutOfRangeException.
                    p.Value = value;
                    p.Style = style;
                }
            }
        }

        /// <summary>
        /// Flattens alpha by blending every pixel of image over back_color. Each channel becomes
        /// (back*(255-A) + pixel*A)/255 with integer division, and the result is fully opaque.
        /// Example: R=200 with A=128 over a back R=0 gives 25600/255 = 100. The input image is only
        /// read, and the clone is returned.
        /// </summary>
        public static System.Drawing.Bitmap SetTransparentColor(System.Drawing.Bitmap image, System.Drawing.Color back_color)
        {
            // Cloning keeps the size and pixel format; pixels are read from image and written to
            // buffer.
            System.Drawing.Bitmap buffer = image.Clone() as System.Drawing.Bitmap;
            for (int i = 0; i < buffer.Width; i++)
            {
                for (int j = 0; j < buffer.Height; j++)
                {
                    System.Drawing.Color c = image.GetPixel(i, j);
                    // The three-argument FromArgb sets alpha to 255. The two weights sum to 255,
                    // so each channel stays within 0 to 255.
                    buffer.SetPixel(i, j, System.Drawing.Color.FromArgb((back_color.R * (255 - c.A) + c.R * c.A) / 255, (back_color.G * (255 - c.A) + c.G * c.A) / 255, (back_color.B * (255 - c.A) + c.B * c.A) / 255));
                }
            }
            return buffer;
        }

        /// <summary>
        /// Replaces dropdown's existing DropDown with a new one whose single item hosts content.
        /// Each call builds a fresh drop-down, so calling again rehosts the control.
        /// </summary>
        public static void SetDropDownControl(ToolStripDropDownItem dropdown, Control content)
        {
            ToolStripDropDown tsdd = new ToolStripDropDown();
            // Zero margin and padding on both the drop-down and the host leave no extra space
            // around content.
            tsdd.Margin = Padding.Empty;
            tsdd.Padding = Padding.Empty;
            ToolStripControlHost host = new ToolStripControlHost(content);
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            tsdd.Items.Add(host);
            dropdown.DropDown = tsdd;
        }

        /// <summary>
        /// Each delegate matches one setter's parameter list, so that setter can be passed to
        /// Invoke with its argument array in the same order.
        /// </summary>
        private delegate void FuncionCallback(Form parent, ThreadStart function);
        private delegate void SetColorCallback(Form parent, Control control, System.Drawing.Color color);
        private delegate void SetEnabledCallback(Form parent, Control control, bool enabled);
        private delegate void SetProgressBarStyleCallback(Form parent, ProgressBar bar, ProgressBarStyle style);
        private delegate void SetTextAndColorCallback(Form parent, Control control, string text, System.Drawing.Color color);
        private delegate void SetTextCallback(Form parent, Control control, string text);
        private delegate void SetToolStripItemCheckedCallback(Form parent, ToolStrip toolstrip, ToolStripMenuItem item, bool is_checked);
        private delegate void SetToolStripItemColorCallback(Form parent, ToolStrip toolstrip, ToolStripItem item, System.Drawing.Color color);
        private delegate void SetToolStripItemTextAndColorCallback(Form parent, ToolStrip toolstrip, ToolStripItem item, string text, System.Drawing.Color color);
        private delegate void SetToolStripItemTextCallback(Form parent, ToolStrip toolstrip, ToolStripItem item, string text);
        private delegate void SetToolStripItemVisibleCallback(Form parent, ToolStrip toolstrip, ToolStripItem item, bool visible);
        private delegate void SetToolStripProgressBarStyleCallback(Form parent, ToolStrip toolstrip, ToolStripProgressBar bar, ProgressBarStyle style);
        private delegate void SetToolStripProgressBarStyleValueCallback(Form parent, ToolStrip toolstrip, ToolStripProgressBar bar, ProgressBarStyle style, int value);
        private delegate void SetVisibleCallback(Form parent, Control control, bool visible);
    }
}
