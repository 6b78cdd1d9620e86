/*
 * Declares the costing configuration record as a UDO bean. Its identity and audit fields are
 * get-only, while the version stamp and the three U_CAM settings can be written. This declaration
 * has no AppEngine bean attribute and no access modifier, so the interface is internal to its
 * assembly.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.CostingConfiguration
{
    partial interface ICostingConfiguration : IUDOBean
    {
        string Code {get;}
        string Name {get;}
        int DocEntry {get;}
        string Canceled {get;}
        string Object {get;}
        int LogInst {get;}
        int UserSign {get;}
        string Transfered {get;}
        DateTime CreateDate {get;}
        DateTime CreateTime {get;}
        DateTime UpdateDate {get;}
        DateTime UpdateTime {get;}
        string DataSource {get;}
        string U_PFVersion {get;set;}
        string U_CAMCoPrd {get;set;}
        string U_CAMRUScr {get;set;}
        string U_CAMNUScr {get;set;}
    }
}
