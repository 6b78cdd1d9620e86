/*
 * Declares the Wordbook object. It is a header keyed by a read-only Code, with the same system
 * fields as Team, a required U_WordCode, and the U_ItemProp, U_TestProp, U_RscProp, U_OperProp and
 * U_OperIoProp strings.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Wordbook
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "Wordbook", ObjectCode = "CT_PF_Wordbook", TableName = "@CT_PF_OWRD", UDOVersion = "UDO_10")]
    public interface IWordbook : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)] string Code { get; }
        string Name { get; }
        int DocEntry { get; }
        string Canceled { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string Transfered { get; }
        [AppEnginePropertyIgnore] DateTime CreateDate { get; }
        [AppEnginePropertyIgnore] DateTime CreateTime { get; }
        [AppEnginePropertyIgnore] DateTime UpdateDate { get; }
        [AppEnginePropertyIgnore] DateTime UpdateTime { get; }
        [AppEnginePropertyIgnore] string DataSource { get; }

        /// <summary>
        /// U_WordCode is the only property flagged Required; Code is the master key but has no
        /// setter.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_WordCode { get; set; }

        string U_WordName { get; set; }
        string U_WordRemarks { get; set; }
        string U_ItemProp { get; set; }
        string U_TestProp { get; set; }
        string U_RscProp { get; set; }
        string U_OperProp { get; set; }
        string U_OperIoProp { get; set; }
    }
}
