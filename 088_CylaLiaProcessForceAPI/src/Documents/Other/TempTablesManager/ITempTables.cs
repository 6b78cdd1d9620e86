/*
 * Declares a record keyed by a settable int Code that stores a name, a prefix, and creation and
 * deletion dates. Both dates are DateTime values, so neither can hold null.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Other.TempTablesManager
{
    [AppEngineUDOBean( Ignore = false, ObjectType = "TempTables", ObjectCode = "CT_PF_TempTables", TableName = "@CT_PF_OTTM")]
    public interface ITempTables : IUDOBean
    {
        [AppEngineProperty( IsMasterKey = true)]
        int Code { get; set; }
        string Name { get; set; }
        string U_Prefix { get; set; }
        string U_Name { get; set; }
        DateTime U_CreateDate { get; set; }
        DateTime U_DeleteDate { get; set; }
    }
}
