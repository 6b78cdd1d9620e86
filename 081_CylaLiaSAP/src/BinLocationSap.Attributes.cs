/*
 * Exposes six string attributes of a bin location by passing each get and set straight through to
 * the binlocation field, keeping no state or checks of its own, so reads return whatever that
 * object holds and writes land on it at once.
 */
#region

using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

#endregion

namespace CylaLia.SAP
{
    internal partial class BinLocationSap : BaseCOMBridge, BinLocation
    {
        /// <summary>
        /// Each AttributeN property maps to the same-numbered member of binlocation; a null value
        /// is passed on unchanged, since neither accessor checks it.
        /// </summary>
        public string Attribute1
        {
            get
            {
                return binlocation.Attribute1;
            }
            set
            {
                binlocation.Attribute1 = value;
            }
        }

        public string Attribute2
        {
            get
            {
                return binlocation.Attribute2;
            }
            set
            {
                binlocation.Attribute2 = value;
            }
        }

        public string Attribute3
        {
            get
            {
                return binlocation.Attribute3;
            }
            set
            {
                binlocation.Attribute3 = value;
            }
        }

        public string Attribute4
        {
            get
            {
                return binlocation.Attribute4;
            }
            set
            {
                binlocation.Attribute4 = value;
            }
        }

        public string Attribute5
        {
            get
            {
                return binlocation.Attribute5;
            }
            set
            {
                binlocation.Attribute5 = value;
            }
        }

        /// <summary>
        /// Like the other five, this accessor does no length or format check, so any string is
        /// stored as given.
        /// </summary>
        public string Attribute6
        {
            get
            {
                return binlocation.Attribute6;
            }
            set
            {
                binlocation.Attribute6 = value;
            }
        }
    }
}
