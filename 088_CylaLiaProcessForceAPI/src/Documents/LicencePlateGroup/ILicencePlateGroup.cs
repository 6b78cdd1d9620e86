/*
 * Declares a licence plate group record mapped to @CT_PF_OLPG. Its only writable fields are the
 * group code and name.
 */
using System;
using CylaLia.ProcessForce.API.Core;

using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.LicencePlateGroup
{
    /// <summary>
    /// This attribute sets neither ObjectCode nor UDOVersion.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "LicensePlateGroup", TableName = "@CT_PF_OLPG")]
    public interface ILicencePlateGroup : IUDOBean
    {
        /// <summary>
        /// Code is the master key here but has no setter, unlike Code on the licence plate itself.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        /// <summary>
        /// U_LplGrpCode is Required, while U_LplGrpName is not.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_LplGrpCode { get; set; }
        string U_LplGrpName { get; set; }

        #region Inherited Properties

        /// <summary>
        /// Create Date
        /// </summary>
        [AppEnginePropertyIgnore]
        new DateTime CreateDate { get; }

        /// <summary>
        /// These redeclared members hide any inherited member of the same name and carry
        /// AppEnginePropertyIgnore.
        /// </summary>
        [AppEnginePropertyIgnore]
        new DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        new DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        new DateTime UpdateTime { get; }

        [AppEnginePropertyIgnore]
        new string DataSource { get; }

        #endregion Inherited Properties
    }
}
