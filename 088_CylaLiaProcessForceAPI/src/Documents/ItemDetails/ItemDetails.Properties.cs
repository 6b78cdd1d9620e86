using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Exceptions;
using System;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;



namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    /// <summary>
    /// ItemDetails definition<br />
    /// <em>Available properties: <see cref="IItemDetails">CylaLia.ProcessForce.API.Documents.ItemDetails.IItemDetails</see></em><br />
    /// <em>Available methods :<see cref="UDOBean">CylaLia.ProcessForce.API.Core.UDOBean</see></em><br />
    /// </summary>
    internal partial class ItemDetails
    {
        /// <summary>
        /// CreateTime and UpdateTime carry TimeType and UpdateDate does not, so the date and the
        /// time of day are held in separate fields.
        /// </summary>
        [TimeType]
        public DateTime CreateTime
        {
            // The key must match the table field name exactly; string keys are not checked at
            // compile time.
            get { return FieldDictionary["CreateTime"].Value; }
            set { FieldDictionary["CreateTime"].Value = value; }
        }

        /// <summary>
        /// Gets or sets <b>UpdateDate</b> property <br />
        /// Data is saved into table field <b>UpdateDate</b>
        /// </summary>
        /// <value>
        /// Returns value of : DateTime<br />
        /// Assigns value of : DateTime<br />
        /// </value>
        public DateTime UpdateDate
        {
            get { return FieldDictionary["UpdateDate"].Value; }
            // Setting UpdateDate leaves UpdateTime as it was, so to change both, set each one.
            set { FieldDictionary["UpdateDate"].Value = value; }
        }

        /// <summary>
        /// Gets or sets <b>UpdateTime</b> property <br />
        /// Data is saved into table field <b>UpdateTime</b>
        /// </summary>
        /// <value>
        /// Returns value of : DateTime<br />
        /// Assigns value of : DateTime<br />
        /// </value>
        [TimeType]
        public DateTime UpdateTime
        {
            get { return FieldDictionary["UpdateTime"].Value; }
            set { FieldDictionary["UpdateTime"].Value = value; }
        }

    }
}
