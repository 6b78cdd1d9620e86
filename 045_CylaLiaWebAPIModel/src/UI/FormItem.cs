/*
 * Layout and state of one form element: title, numeric type, size, position and enabled flag. The
 * numbers start at 0 and Enabled starts false.
 */
using System;

namespace CylaLia.WebAPI.Model.UI
{
    public class FormItem
    {
        public FormItem()
        {
            Title = "";
        }

        public string Title { get; set; }

        public int Type { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        public int Top { get; set; }

        public int Left { get; set; }

        public bool Enabled { get; set; }
    }
}
