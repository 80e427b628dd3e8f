/*
 * Pairs a display text with an arbitrary object: ToString returns the text, so anything displaying
 * it shows the name while Tag carries the value.
 */
namespace PELDALIA.Common.Utils
{
    public class TaggedString
    {
        private string _name;
        private object _tag;

        public TaggedString(string name, object tag)
        {
            _name = name;
            _tag = tag;
        }

        /// <summary>
        /// A null tag gives an empty name.
        /// </summary>
        public TaggedString(object tag) : this(tag != null ? tag.ToString() : string.Empty, tag) { }
        public TaggedString() : this(string.Empty, null) { }
        
        public override string ToString()
        {
            return _name;
        }

        public object Tag { get { return _tag; } set { _tag = value; } }
    }
}
