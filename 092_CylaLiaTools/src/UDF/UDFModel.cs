/*
 * Settings for a named field: display, required and auto-select flags, plus an SQL query and
 * whether it is enabled.
 */
namespace CylaLia.Tools.UDF
{
    public class UDFModel
    {
        public string Name { get; set; }

        public bool Display { get; set; }

        public bool Required { get; set; }

        public bool AutoSelect { get; set; }

        public string SQLQuery { get; set; }

        public bool SQLEnabled { get; set; }
    }
}
