using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// Wrapper for the COM target groups service. Objects returned by Add, Get and GetList are
    /// recorded in disposables so they can be re-read and released. The COM service is released in
    /// DisposeImp.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.TargetGroupsService))]
    internal class TargetGroupsServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TargetGroupsService, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        #region Private Fields

        /// <summary>
        /// This is the same reference that OriginalSapObject and GetOriginalSapObject return.
        /// Setting either one replaces it for all three.
        /// </summary>
        private SAPbobsCOM.TargetGroupsService targetgroupsservice;
        /// <summary>
        /// The token is kept only in this field. No shown method passes it to the COM service.
        /// </summary>
        private string token;

        /// <summary>
        /// used in package
        /// Original Object from SAPbobsCOM library you can insert instead of using GetOriginalSapObject() object because it will set null in this class
        /// Be-aware that this is wrapper class from the original SAP SDK "SAPbobsCOM" and it should be used only in that way
        /// </summary>
        public SAPbobsCOM.TargetGroupsService OriginalSapObject { get => targetgroupsservice; private set => targetgroupsservice = value; }

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// used in package
        /// Creates object for TargetGroupsService
        /// </summary>
        public TargetGroupsServiceSap(SAPbobsCOM.TargetGroupsService __targetgroupsservice)
        {
            targetgroupsservice = __targetgroupsservice;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// used in package
        /// Sets or gets a unique token that is used for handling the request. The token is an integer in string type and cannot contain a white space.
        /// <returns> Returns a unique token that is used for handling the request. The token is an integer in string type and cannot contain a white space.</returns>
        /// </summary>
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        ///  used in package
        ///  This interface is used for obtaining the data interface of any method in the TargetGroupsService interface by passing the relevant enumeration value for the method name. The method returns an object. The object should be casted with the relevant DI type.
        /// <param name="enumMSDI">A value from the TargetGroupsServiceDataInterfaces Enumerator</param>
        /// </summary>
        public object GetDataInterface(CylaLia.BaseLayer.DI.TargetGroupsServiceDataInterfaces enumMSDI)
        {
            // The enum is converted to the COM enum by ConvertEnum and then cast. The result is
            // wrapped with this service as owner, so the caller must cast it to the matching
            // wrapper type.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(targetgroupsservice.GetDataInterface((SAPbobsCOM.TargetGroupsServiceDataInterfaces)CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TargetGroupsServiceDataInterfaces>(enumMSDI)), this);
        }

        /// <summary>
        ///  used in package
        ///  This interface is used for reading a message contract XML file. The method retrieves the data from the file that holds the a message contract.
        /// <param name="bstrFileName">Specifies the message contract file name that contains the XML data, including the file path (e.g. ""C:\Tmp\MessageContract.xml"")</param>
        /// </summary>
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            // The file is read by the COM service. Any failure surfaces from the COM call before
            // anything is wrapped.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(targetgroupsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        /// <summary>
        ///  used in package
        ///  This interface is used for reading a message contract XML string. The method retrieves the data from the string that holds the a message contract.
        /// <param name="bstrXMLString">A string that holds the XML data of a message contract.</param>
        /// </summary>
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(targetgroupsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        /// <summary>
        ///  used in package
        ///  This interface is used for adding a target group to the list of target groups. The method returns a message with the target group parameter and it can be used for obtaining the newly added target group.
        /// <param name="pITargetGroup">Specifies a target group with all the necessary properties for its addition.</param>
        /// </summary>
        public CylaLia.BaseLayer.DI.TargetGroupParams Add(CylaLia.BaseLayer.DI.TargetGroup pITargetGroup)
        {
            // The "as" cast gives null for a null argument or for any implementation other than
            // TargetGroupSap. Reading OriginalSapObject then throws NullReferenceException before
            // the service is called.
            SAPbobsCOM.TargetGroup _pitargetgroup = (pITargetGroup as TargetGroupSap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper(targetgroupsservice.Add(_pitargetgroup), this);
            // The returned wrapper is registered before Execute runs, so it stays tracked even if
            // Execute throws.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = returnValue,
                GetOriginSAPValueMethod = () => targetgroupsservice.Add(_pitargetgroup),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return returnValue;
        }

        /// <summary>
        ///  used in package
        ///  This interface is used for modifying a target group list. The method returns an empty message and it should be used for updating an existing target group.
        /// <param name="pITargetGroup">A Target group with updated parameters that corresponds to an existing one; specifies a target group to update, including its code.	</param>
        /// </summary>
        public void Update(CylaLia.BaseLayer.DI.TargetGroup pITargetGroup)
        {
            SAPbobsCOM.TargetGroup p = (pITargetGroup as TargetGroupSap).OriginalSapObject;
            // Update and Delete return nothing, so nothing is added to disposables. Only Execute
            // follows the COM call.
            targetgroupsservice.Update(p);
            Execute(OriginalSapObject, "Update");
        }

        /// <summary>
        ///  used in package
        ///  This interface is used for deleting a target group. The method returns an empty message; only the target group code as a parameter should be used for deleting.
        /// <param name="pITargetGroupParams">Message with the target group, including its code only.</param>
        /// </summary>
        public void Delete(CylaLia.BaseLayer.DI.TargetGroupParams pITargetGroupParams)
        {
            // The same "as" rule applies: only a TargetGroupParamsSap argument reaches the
            // service.
            SAPbobsCOM.TargetGroupParams p = (pITargetGroupParams as TargetGroupParamsSap).OriginalSapObject;
            targetgroupsservice.Delete(p);
            Execute(OriginalSapObject, "Delete");
        }

        /// <summary>
        ///  used in package
        ///  This interface is used for getting the properties of a target group. The method returns a message as an answer; it should be used for querying a target group by its primary key.
        /// <param name="pITargetGroupParams">Specifies a message with the target group code, the only parameter required for querying a target group.</param>
        /// </summary>
        public CylaLia.BaseLayer.DI.TargetGroup Get(CylaLia.BaseLayer.DI.TargetGroupParams pITargetGroupParams)
        {
            SAPbobsCOM.TargetGroupParams _pitargetgroupparams = (pITargetGroupParams as TargetGroupParamsSap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper(targetgroupsservice.Get(_pitargetgroupparams), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = returnValue,
                GetOriginSAPValueMethod = () => targetgroupsservice.Get(_pitargetgroupparams),
                NameMethod = "Get"
            });
            Execute(OriginalSapObject, "Get");
            return returnValue;
        }

        /// <summary>
        ///  used in package
        ///  This interface is used for getting the properties of all target groups. The method returns a message as an answer; it should be used for querying all existing target groups.
        /// <returns> Specifies a message as an answer; it should be used for querying all existing target groups. </returns>
        /// </summary>
        public CylaLia.BaseLayer.DI.TargetGroupsParams GetList()
        {
            // The value is dynamic, so the conversion to TargetGroupsParams at the return is
            // checked only at run time. A wrapper of another type fails there, after it has
            // already been registered in disposables.
            dynamic p = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(targetgroupsservice.GetList(), this);

            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = p,
                GetOriginSAPValueMethod = () => targetgroupsservice.GetList(),
                NameMethod = "GetList"
            });
            Execute(OriginalSapObject, "GetList");

            return p;
        }

        #endregion Public Methods

        #region Overridden Methods

        /// <summary>
        ///  used in package
        ///  This interface is used for disposing your Wrapper class and Original SAP COM SDK object for handling new a new pool.
        /// </summary>
        override public void DisposeImp()
        {
            // Only the service object itself is released here. Wrappers recorded in disposables
            // are not touched by this method.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After release the field is null. Any later call on this instance throws
            // NullReferenceException instead of touching a released COM object.
            OriginalSapObject = null;
        }

        /// <summary>
        ///  used in package
        ///Retrives Original object from SAPbobs something , In this case TargetGroupsService SAPbobsCOM.TargetGroupsService Use it carefully
        /// <returns> Object for TargetGroupsService. Use it carefully </returns>
        /// </summary>
        override public object GetOriginalSapObject()
        {
            return targetgroupsservice;
        }

        /// <summary>
        ///  warning - don't use it unless you want to overwrite SAP Object, it not disposes specified object
        ///  This interface is used for overwriting old (Original) SAP Object with new one
        /// <param name="newObject">New Object for TargetGroupsService</param>
        /// </summary>
        override public void SetOriginalSapObject(object newObject)
        {
            // The previous COM object is neither released nor tracked. Releasing it is up to the
            // caller. A value of another type throws InvalidCastException and leaves the old
            // object in place.
            targetgroupsservice = (SAPbobsCOM.TargetGroupsService)newObject;
        }

        #endregion Overridden Methods
    }
}
