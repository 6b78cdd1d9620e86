/*
 * Holds a four-part version number as four strings: major, minor, build and revision.
 */
using System;

namespace CylaLia.PDC.Data.Model.AppEngine
{
    public class AEVersionModel
    {
        public String _Major { get; set; }
        public String _Minor { get; set; }
        public String _Build { get; set; }
        public String _Revision { get; set; }
    }
}
