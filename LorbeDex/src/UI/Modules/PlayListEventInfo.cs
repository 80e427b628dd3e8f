/*
 * Holds a playlist event's start and end as whole-second times, each with a separate frame number
 * taken from the two-digit fraction of a timestamp string. Every part can be read and written
 * through properties, except the resolution mode, which only the parsing constructor sets.
 */
using System;
using System.Globalization;
using LabMUStudio_Common.Utils;

namespace LorbeDex.UI.Modules
{
    public class PlayListEventInfo
    {
        /// <summary>
        /// The "ff" part holds hundredths of a second, and the constructor reads those back as the
        /// frame number.
        /// </summary>
        private const String DateTimeFormat = "dd/MM/yyyy HH:mm:ss.ff";

        private DateTime _initDateTime;
        private int _initFrame;
        private DateTime _endingDateTime;
        private int _endingFrame;
        private Mode _resolution;

        public PlayListEventInfo(String initDateTime, String endingDateTime, Mode resolution)
        {
            _resolution = resolution;
            this._initDateTime = new DateTime();
            this._endingDateTime = new DateTime();
            this._initDateTime = DateTime.ParseExact(initDateTime, DateTimeFormat, CultureInfo.InvariantCulture);
            this._endingDateTime = DateTime.ParseExact(endingDateTime, DateTimeFormat, CultureInfo.InvariantCulture);
            // Dividing Millisecond by 10 recovers the two-digit fraction: a ".25" suffix parses to
            // 250 ms and gives frame 25.
            this._initFrame = _initDateTime.Millisecond / 10;
            this._endingFrame = _endingDateTime.Millisecond / 10;
            // Drops the milliseconds so the stored time holds whole seconds only and the fraction
            // lives only in the frame field.
            this._initDateTime = _initDateTime.AddMilliseconds(-_initDateTime.Millisecond);
            this._endingDateTime = _endingDateTime.AddMilliseconds(-_endingDateTime.Millisecond);
        }

        /// <summary>
        /// Leaves both frames at 0, the ending time at DateTime's default and the resolution at
        /// Mode's default.
        /// </summary>
        public PlayListEventInfo()
        {
            _initDateTime = new DateTime();
        }

        public DateTime InitDateTime
        {
            get { return _initDateTime; }
            set { _initDateTime = value; }
        }
        public DateTime EndingDateTime
        {
            get { return _endingDateTime; }
            set { _endingDateTime = value; }
        }
        public int InitFrame
        {
            get { return _initFrame; }
            set { _initFrame = value; }
        }
        public int EndingFrame
        {
            get { return _endingFrame; }
            set { _endingFrame = value; }
        }
        public Mode Resolution
        {
            get { return _resolution; }
        }
    }
}
