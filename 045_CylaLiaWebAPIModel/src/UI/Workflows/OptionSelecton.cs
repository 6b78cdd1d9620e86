/*
 * Holds a title, a key name and an array of key/value options. Title and KeyName start empty, and
 * Options starts null.
 */
using System.Collections.Generic;

namespace CylaLia.WebAPI.Model.UI.Workflows
{
    public class OptionSelecton
    {
        public OptionSelecton()
        {
            Title = "";
            KeyName = "";
        }

        public string Title { get; set; }

        public KeyValuePair<string, string>[] Options { get; set; }

        public string KeyName { get; set; }
    }
}
