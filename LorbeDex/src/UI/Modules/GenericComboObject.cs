namespace LorbeDex.UI.Modules
{
    /// <summary>
    /// Combo box item: shows Label, carries Value (a mode, an input format or a parameter number).
    /// </summary>
    public class GenericComboObject
    {
        private readonly string _label;

        public GenericComboObject(string label, object value)
        {
            _label = label;
            Value = value;
        }

        public object Value { get; private set; }

        public override string ToString()
        {
            return _label;
        }
    }

    /// <summary>
    /// Aspect-ratio conversion item of FormatConverter: shows Label, sends Value
    /// (e.g. "pillarbox_out_16:9"), previews Image.
    /// </summary>
    public class AspectRatioFormatComboObject
    {
        private readonly string _label;

        public AspectRatioFormatComboObject(int index, string label, string value, System.Drawing.Bitmap image)
        {
            _label = label;
            Value = value;
            Image = image;
        }

        public string Value { get; private set; }

        public System.Drawing.Bitmap Image { get; private set; }

        public override string ToString()
        {
            return _label;
        }
    }
}
