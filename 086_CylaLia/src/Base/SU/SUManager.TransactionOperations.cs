/*
 * Declares a delegate nested in SUManager and a plain settable class describing one operation by
 * object type, updated data, update flag and SQL text.
 */
namespace CylaLia.Base.SU
{        
    using BaseLayer.DI;
    using System;

    public partial class SUManager 
    {

        public delegate void SUListItemPrintDelegate(object oSender, EventArgs oEventArgs);

    }

    public class SUOperationsToDoInTransaction
    {
        public GeneratServiceTypeEnum ObjectType { get; set; }

        public GeneralData UpdatedObject { get; set; }

        public bool IsUpdate { get; set; }

        public string SQLQuery { get; set; }
    }
}
