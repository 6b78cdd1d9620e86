/*
 * Binds a master-data user-defined object for scrap reason groups to its UDO code and table. It
 * has no child tables and adds no properties of its own.
 */
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents
{
    [Log]
    class ScrapReasonGroups : UDOBean, IScrapReasonGroups
    {
        public ScrapReasonGroups() : base()
        {
            DocumentType = UDOTypes.MasterData;
            NewMechanism = true;
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_SCReaonGroup";
            TableName = "CT_PF_OSCRG";
        }
    }


}
