/*
 * Holds one piece of SQL text together with the brush and font style used to draw it.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Sql
{
    using System.Windows.Media;

    internal struct SqlToken
    {
        public string Value;
        public Brush Foreground;
        public bool Bold;
        public bool Italic;
    }
}
