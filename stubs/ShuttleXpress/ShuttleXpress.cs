// Stand-in for the jog-shuttle device: no driver is talked to. The device's own software is set to
// send keystrokes; this class only maps the keystrokes listed below (Ctrl+Shift / Ctrl+Alt
// combinations, so ordinary typing in the panel is never taken) to the shuttle actions AVServer
// handles. Any other key is None.
using System.Windows.Forms;

namespace LorbeDex.UI
{
    public static class ShuttleXpress
    {
        public enum ShuttleXpressKeys
        {
            None,
            MarkInOut, Play, Stop, ResetMarkInOut, MarkOut, NextFrame, PreviousFrame, MarkOutFwd_1,
            PlayFwd_1, PlayFwd_2, PlayFwd_3, PlayFwd_4, PlayFwd_5, PlayFwd_6, PlayFwd_7, PlayFwd_8,
            PlayBwd_1, PlayBwd_2, PlayBwd_3, PlayBwd_4, PlayBwd_5, PlayBwd_6
        }

        /// <summary>
        /// Ctrl+Shift: I mark in, O mark out, R reset marks, M mark out while shuttling forward,
        /// P play/pause, S stop, Right/Left next/previous frame, 1-8 shuttle forward at that speed.
        /// Ctrl+Alt: 1-6 shuttle backward at that speed.
        /// </summary>
        public static ShuttleXpressKeys eToShuttleXpressKeys(KeyEventArgs e)
        {
            if (e.Control && e.Alt && !e.Shift && e.KeyCode >= Keys.D1 && e.KeyCode <= Keys.D6)
                return ShuttleXpressKeys.PlayBwd_1 + (e.KeyCode - Keys.D1);
            if (!e.Control || !e.Shift || e.Alt)
                return ShuttleXpressKeys.None;
            if (e.KeyCode >= Keys.D1 && e.KeyCode <= Keys.D8)
                return ShuttleXpressKeys.PlayFwd_1 + (e.KeyCode - Keys.D1);
            switch (e.KeyCode)
            {
                case Keys.I: return ShuttleXpressKeys.MarkInOut;
                case Keys.O: return ShuttleXpressKeys.MarkOut;
                case Keys.R: return ShuttleXpressKeys.ResetMarkInOut;
                case Keys.M: return ShuttleXpressKeys.MarkOutFwd_1;
                case Keys.P: return ShuttleXpressKeys.Play;
                case Keys.S: return ShuttleXpressKeys.Stop;
                case Keys.Right: return ShuttleXpressKeys.NextFrame;
                case Keys.Left: return ShuttleXpressKeys.PreviousFrame;
                default: return ShuttleXpressKeys.None;
            }
        }
    }
}
