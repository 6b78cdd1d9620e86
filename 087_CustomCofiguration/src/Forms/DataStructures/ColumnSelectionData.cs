/*
 * Holds one column's name and description, plus flags for whether it is displayed and whether it
 * is searchable.
 */
namespace CustomCofiguration.Forms.DataStructures
{
    public class ColumnSelectionData
    {
        /// <summary>
        /// Search is optional and defaults to false when it is omitted.
        /// </summary>
        public ColumnSelectionData(string name, string desc, bool disp, bool search = false)
        {
            Name = name;
            Description = desc;
            Display = disp;
            Search = search;
        }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Display { get; set; }
        public bool Search { get; set; }
    }
}
