using CylaLia.BaseLayer.DI;
using System.Collections.Generic;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    /// <summary>
    /// One table key. Fields holds its column names in order, and more than one name makes a
    /// composite key.
    /// </summary>
    public interface IUDOTableKey
    {
        /// <summary>
        /// The full name of the key
        /// </summary>
        string Keyname { get; set; }

        /// <summary>
        /// This Tables name
        /// </summary>
        string TableName { get; set; }

        /// <summary>
        /// Indicates if the key is unique, set to CylaLia.BaseLayer.DI.BoYesNoEnum.tYES if you want the field to be uniqiue-key
        /// </summary>
        BoYesNoEnum Unique { get; set; }

        /// <summary>
        /// A list of fields that are a part of this key. 
        /// Usually it is just one, but in the case of multiple fields that uniqely identify a record in the table,
        /// put them in the list
        /// </summary>
        List<string> Fields { get; set; }
    }
}
