/*
 * Holds one popup of the host menu tree as collected by SapBoMenuExtractor: its unique id, display
 * text, a slash-separated path and the number of its direct children.
 */
using System;

namespace CylaLia.Core.UI.Menu.MenuConfigurator
{
    public class SapBoMenuData
    {
        private string uniqueId;

        private string description;

        private string path;

        private int childCount;

        /// <summary>
        /// Fields start as empty strings and zero, never null.
        /// </summary>
        public SapBoMenuData()
        {
            this.uniqueId = String.Empty;
            this.description = String.Empty;
            this.path = String.Empty;
            this.childCount = 0;
        }

        public SapBoMenuData(string uniqueId, string description, string path, int childCount)
        {
            this.uniqueId = uniqueId;
            this.description = description;
            this.path = path;
            this.childCount = childCount;
        }

        public string UniqueId
        {
            get { return this.uniqueId; }
            set { this.uniqueId = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// The extractor first sets this to a chain of unique ids, then rewrites it to descriptions
        /// once every item is known.
        /// </summary>
        public string Path
        {
            get { return this.path; }
            set { this.path = value; }
        }

        /// <summary>
        /// Counts only Menu elements whose FatherUID equals this item's id.
        /// </summary>
        public int ChildCount
        {
            get { return this.childCount; }
            set { this.childCount = value; }
        }
    }
}
