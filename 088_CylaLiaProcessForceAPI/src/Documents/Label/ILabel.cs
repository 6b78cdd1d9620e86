/*
 * Declares a label record mapped to @CT_PF_OLAB. Besides its fields, it has two methods:
 * LoadFromFile takes a file path and returns a bool, and GetData returns a string.
 */
using System;
using CylaLia.ProcessForce.API.Core;

using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.Label
{
    /// <summary>
    /// This attribute gives no ObjectCode, unlike the item beans.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "Label", TableName = "@CT_PF_OLAB", UDOVersion = "UDO_10")]
    public interface ILabel : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }
        string Name { get; }
        int DocEntry { get; }
        string Canceled { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string Transfered { get; }
        string U_LabelCode { get; set; }
        string U_LabelName { get; set; }
        string U_Remarks { get; set; }
        /// <summary>
        /// DS_FileName is get-only and marked to be ignored, so callers cannot set a file name
        /// through this property.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DS_FileName { get; }

        /// <summary>
        /// Create Date
        /// </summary>
        [AppEnginePropertyIgnore]
        new DateTime CreateDate { get; }
        [AppEnginePropertyIgnore]
        new DateTime CreateTime { get; }
        [AppEnginePropertyIgnore]
        new DateTime UpdateDate { get; }
        [AppEnginePropertyIgnore]
        new DateTime UpdateTime { get; }
        [AppEnginePropertyIgnore]
        new string DataSource { get; }

        /// <summary>
        /// GetData takes no arguments and returns its data as a single string.
        /// </summary>
        string GetData();

        /// <summary>
        /// LoadFromFile reports its outcome as a bool, so callers should check it before relying on
        /// GetData.
        /// </summary>
        bool LoadFromFile(string filePath);
    }
}
