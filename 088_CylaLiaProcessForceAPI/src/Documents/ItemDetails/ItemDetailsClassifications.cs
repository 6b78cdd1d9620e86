using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsClassifications : ChildBeans, IItemDetailsClassifications, IUDOChildBean, IEnumerable<IItemDetailsClassifications>
    {
        /// <summary>
        /// Occurs after the value of Code is changed; nothing in this property raises it directly.
        /// </summary>
        public event EventHandler CodeChanged;

        /// <summary>
        /// Reads and writes go straight to the "Code" entry of the field dictionary, so no value is
        /// cached here.
        /// </summary>
        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }

            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        /// <summary>
        /// Occurs after value of Item Details Line ID is changed.
        /// </summary>
        public event EventHandler LineIdChanged;

        /// <summary>
        /// Gets or sets the value of Item Details Line ID.
        /// </summary>
        /// <value>
        /// Item Details Line ID.
        /// </value>
        [System.ComponentModel.DefaultValue(0)]
        public int LineId
        {
            get
            {
                // The "LineId" entry is returned as an int, matching the declared default of 0.
                return FieldDictionary["LineId"].Value;
            }

            set
            {
                FieldDictionary["LineId"].Value = value;
            }
        }
    }
}
