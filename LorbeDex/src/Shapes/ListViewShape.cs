using System.Windows.Forms;

namespace LorbeDex.Shapes
{
    /// <summary>
    /// A module entry of the room palette: the palette item and the module shape it drops.
    /// _order is the item's place in the palette, kept when the item is taken out and put back.
    /// </summary>
    public class ListViewShape : ListViewItem
    {
        public int _order;

        private ModuleShape _moduleShape;

        public ModuleShape ModuleShape
        {
            get { return _moduleShape; }
            set { _moduleShape = value; }
        }
    }
}
