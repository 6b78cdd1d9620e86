using System;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    partial class ItemProperty
    {
        /// <summary>
        /// Change event subscriber lists, each null until a handler is attached. MsdsChangedHandler
        /// and msdsChangedHandler differ only in case and are distinct fields; so are the PickLists
        /// and ShipDoc pairs.
        /// </summary>
        private EventHandler GrpCodeChangedHandler;
        private EventHandler IsQcTestingChangedHandler;
        private EventHandler MsdsChangedHandler;
        private EventHandler PickListsChangedHandler;
        private EventHandler ProdOrdersChangedHandler;
        private EventHandler PrpDescChangedHandler;
        private EventHandler PrpNameChangedHandler;
        private EventHandler ShipDocChangedHandler;
        private EventHandler UoMChangedHandler;
        /// <summary>
        /// String fields start as string.Empty rather than null, so a value that was never set
        /// reads as empty.
        /// </summary>
        private string _canceled = string.Empty;
        private string _code = string.Empty;
        /// <summary>
        /// DateTime fields start at DateTime.MinValue and int fields at 0 until assigned.
        /// </summary>
        private DateTime _createDate;
        private DateTime _createTime;
        private string _dataSource = string.Empty;
        private int _docEntry;
        private int _logInst;
        private string _name = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        private string _u_GrpCode = string.Empty;
        private string _u_IsQcTesting = string.Empty;
        private string _u_MSDS = string.Empty;
        private string _u_Other = string.Empty;
        private string _u_PickLists = string.Empty;
        private string _u_ProdOrders = string.Empty;
        private string _u_PrpCode = string.Empty;
        private string _u_PrpDesc = string.Empty;
        private string _u_PrpName = string.Empty;
        private string _u_PurOrders = string.Empty;
        private string _u_Returns = string.Empty;
        private string _u_ShipDoc = string.Empty;
        /// <summary>
        /// A line number of 0 is the default, not a sign that a subgroup was chosen.
        /// </summary>
        private int _u_SubGrpLineNo;
        private string _u_UoM = string.Empty;
        private DateTime _updateDate;
        private DateTime _updateTime;
        private int _userSign;
        private EventHandler canceledChangedHandler;
        private EventHandler codeChangedHandlers;
        private EventHandler createDateHandlers;
        private EventHandler createTimeChangedHandler;
        private EventHandler docEntryChangedHandlers;
        private EventHandler logInstChangedHandler;
        private EventHandler msdsChangedHandler;
        private EventHandler nameChangedHandlers;
        private EventHandler objectChangedHandler;
        private EventHandler otherChangedHandler;
        private EventHandler pickListsChangedHandler;
        private EventHandler purOrdersChangedHandler;
        private EventHandler returnsChangedHandler;
        private EventHandler shipDocChangedHandler;
        private EventHandler transferedHandlers;
        private EventHandler updateDateChangedHandler;
        private EventHandler updateTimeChangedHandler;
        private EventHandler userSignHandlers;
    }
}
