/*
 * Models a serialization rule as an AppEngineUdo keyed by Code. It names an item group, an item
 * code and a revision, together with a template code and a nullable position. RecalculatePositions
 * carries no DataRow tag, and both clone methods return the same shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Attributes;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;
using CylaLia.Core2;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationRule
{
    [ModelDescription(UDTKeys.AppEngineRegistrationCodePrefix + UDTKeys.ModelSerializationRuleName)]
    public class SerializationRule : AppEngineUdo, ICloneable
    {
        #region Key

        [Key, DataRow("Code", DataColumnType.CodeField)]
        public string Code { get; set; }

        #endregion

        #region Fields

        [DataRow("U_Name", DataColumnType.NameField)]
        public string Name { get; set; }

        [DataRow("U_Position")]
        public int? U_Position { get; set; }

        /// <summary>
        /// Nullable int, so a rule without an item group holds null.
        /// </summary>
        [DataRow("U_ItmsGrpCod")]
        public int? U_ItmsGrpCod { get; set; }

        [DataRow("U_ItemCode")]
        public string U_ItemCode { get; set; }

        [DataRow("U_Revision")]
        public string U_Revision { get; set; }

        [DataRow("U_TemplateCode")]
        public string U_TemplateCode { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Nullable bool with three states, null, true and false, and no DataRow tag.
        /// </summary>
        public bool? RecalculatePositions { get; set; }

        #endregion
        #region ICloneable

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public SerializationRule Clone()
        {
            return (SerializationRule)MemberwiseClone();
        }
        #endregion
    }
}
