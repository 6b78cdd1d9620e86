/*
 * Wraps a SAP Business One UserObjectsMD COM object behind the UserObjectsMD interface, passing
 * table name, code and log table name reads and writes straight to it. The constructor must supply
 * that object, and Token lives only in this wrapper.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.UserObjectsMD))]
	partial class UserObjectsMDSap : BaseCOMBridge, UserObjectsMD
    {
        SAPbobsCOM.UserObjectsMD userobjectsmd;
        public SAPbobsCOM.UserObjectsMD OriginalSapObject
        {
            get => userobjectsmd;
            private set => userobjectsmd = value;
        }

        /// <summary>
        /// Stores the COM object as given; each forwarding property dereferences it, so a null
        /// argument makes them throw.
        /// </summary>
        public UserObjectsMDSap(SAPbobsCOM.UserObjectsMD __userobjectsmd) => this.userobjectsmd = __userobjectsmd;
        string tokenValue;
        public string Token { get => tokenValue; set => tokenValue = value; }

        UserObjectMD_FindColumns findcolumns;
        UserObjectMD_FormColumns formcolumns;
        UserObjectMD_ChildTables childtables;
        DataBrowser browser;

        UserObjectMD_EnhancedFormColumns enhancedformcolumns;

        public string TableName { get => userobjectsmd.TableName; set => userobjectsmd.TableName = value; }
        public string Code { get => userobjectsmd.Code; set => userobjectsmd.Code = value; }
        public string LogTableName { get => userobjectsmd.LogTableName; set => userobjectsmd.LogTableName = value; }
    }
}
