namespace CylaLia.WebAPI.Client.Model
{
    /// <summary>
    /// Values of DisplayColumn.ColumnType: 0 a text cell (a label is a text cell), 1 an image, 2 a button.
    /// </summary>
    public static class ColumnType
    {
        public const int Text = 0;
        public const int Label = 0;
        public const int Image = 1;
        public const int Button = 2;
    }

    /// <summary>
    /// Values of DisplayColumn.ContentAlignment: 0 keeps the cell's alignment, 1 aligns left.
    /// </summary>
    public static class BoxAlignment
    {
        public const int Default = 0;
        public const int MiddleLeft = 1;
    }
}
