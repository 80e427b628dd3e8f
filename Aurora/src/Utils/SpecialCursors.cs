using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Aurora.Utils { 
    public class SpecialCursors {
        [DllImport("user32.dll")]
        static extern IntPtr LoadCursorFromFile(string fileName);

        [DllImport("user32.dll")]
        public static extern IntPtr SetCursor(IntPtr hcur);

        public const int OCR_NORMAL = 32512;

        // animated cursor file's name
        public static Cursor GetCursor(string filename) {
            try {
                // No handle check is made; a load that fails inside the Cursor constructor falls
                // into the catch and yields null.
                return new Cursor(LoadCursorFromFile(filename));
            } catch { }
            return null;
        }

        public static Cursor GetAnimatedCursor(string filename) {
            Cursor c = GetCursor(filename);
            if (c != null) {
                // Makes this the current cursor of this application; user32's SetCursor takes the
                // handle alone.
                SetCursor(c.Handle);       // automatically animate
            }
            return c;
        }
    }
}
