/*
 * Declares an action fact record keyed by a settable int Code. It stores an action id string, a
 * date, and the time as an int rather than a DateTime.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents._Other_.ActionFacts
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "ActionFact", ObjectCode = "CT_PF_OFCT", TableName = "@CT_PF_OFCT")]
    public interface IActionFact : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)] int Code { get; set; }
        string U_ActionID { get; set; }
        DateTime U_Date { get; set; }
        int U_Time { get; set; }
    }
}
