using System.Drawing.Printing;
using System.Reflection;

namespace LorbeDex
{
    /// <summary>
    /// Prints several documents as one job: all pages of the first document, then all pages of
    /// the next, and so on. Null entries are skipped.
    /// </summary>
    public class MultiPrintDocument : PrintDocument
    {
        private readonly PrintDocument[] _documents;
        private int _current;

        public MultiPrintDocument(PrintDocument[] documents)
        {
            _documents = documents ?? new PrintDocument[0];
        }

        /// <summary>
        /// Calls one of a document's protected On* methods, which raise its events.
        /// </summary>
        private static void raise(PrintDocument document, string method, object args)
        {
            typeof(PrintDocument).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document, new object[] { args });
        }

        /// <summary>
        /// Moves _current to the first document from index on that is not null, and starts it.
        /// </summary>
        private void startFrom(int index)
        {
            _current = index;
            while (_current < _documents.Length && _documents[_current] == null)
            {
                _current++;
            }
            if (_current < _documents.Length)
            {
                raise(_documents[_current], "OnBeginPrint", new PrintEventArgs());
            }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            startFrom(0);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (_current >= _documents.Length)
            {
                e.HasMorePages = false;
                return;
            }
            PrintDocument document = _documents[_current];
            e.HasMorePages = false;
            raise(document, "OnPrintPage", e);
            if (!e.HasMorePages)
            {
                raise(document, "OnEndPrint", new PrintEventArgs());
                startFrom(_current + 1);
                e.HasMorePages = _current < _documents.Length;
            }
        }
    }
}
