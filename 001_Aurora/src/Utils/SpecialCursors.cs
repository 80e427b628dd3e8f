using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Aurora.Utils { 
    public class SpecialCursors {
        [DllImport("user32.dll")]
        static extern IntPtr LoadCursorFromFile(string fileName);

        [DllImport("user32.dll")]
        public static extern int SetCursor(IntPtr hcur, int id);

        public const int OCR_NORMAL = 32512;

        // animated cursor file's name
        public static Cursor GetCursor(string filename) {
            try {
                // No handle check is made; a load that fails inside the Cursor constructor falls
                // into the catch and yields null.
                Cursor c = new Cursor(LoadCursorFromFile(filename));
                return c;
            } catch { }
            return null;
        }

        public static Cursor GetAnimatedCursor(string filename) {
            Cursor c = GetCursor(filename);
            if (c != null) {
                // Replaces the system normal arrow cursor with this one, which affects the whole
                // system and not just this application.
                SetCursor(c.Handle, OCR_NORMAL);       // automatically animate
            }
            return c;
        }
    }
}
