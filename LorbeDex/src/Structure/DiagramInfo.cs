namespace LorbeDex.Structure
{
    /// <summary>
    /// Saved position and size of a shape in a diagram.
    /// </summary>
    public class DiagramInfo
    {
        public DiagramInfo(int x, int y, int height, int width)
        {
            X = x;
            Y = y;
            Height = height;
            Width = width;
        }

        public int X { get; set; }
        public int Y { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
    }
}
