/*
 * Binds a master-data user-defined object for rework reason groups to its UDO code and table. It
 * has no child tables and no extra properties beyond what it inherits.
 */
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents
{
    [Log]
    class ReworkReasonGroups : UDOBean, IReworkReasonGroups
    {
        public ReworkReasonGroups() : base()
        {
            DocumentType = UDOTypes.MasterData;
            NewMechanism = true;
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_RWReaonGroup";
            TableName = "CT_PF_ORWRG";
        }
    }


}
