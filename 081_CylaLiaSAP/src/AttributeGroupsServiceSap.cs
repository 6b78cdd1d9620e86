/*
 * Wraps a COM attribute-groups service so callers work through the library's own interfaces rather
 * than COM types. Each operation unwraps its argument to the underlying COM object, calls the
 * matching service method, wraps any returned COM object through the wrapper factory, and then
 * calls Execute with the method name. Get, Add and GetList also add a dispose descriptor to the
 * inherited disposables list. DisposeImp releases the held COM object and clears the field, so
 * later calls fail until SetOriginalSapObject supplies a new object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AttributeGroupsService))]
    class AttributeGroupsServiceSap : BaseCOMBridge, AttributeGroupsService
    {
        #region Fields

        private SAPbobsCOM.AttributeGroupsService attributegroupsservice;
        /// <summary>
        /// Backing field for Token; nothing else in this class reads it.
        /// </summary>
        private string irz;

        #endregion
        #region Properties
        /// <summary>
        /// Returns the same field as GetOriginalSapObject; the private setter lets DisposeImp clear
        /// it.
        /// </summary>
        public SAPbobsCOM.AttributeGroupsService OriginalSapObject
        {
            get
            {
                return attributegroupsservice;
            }
            private set
            {
                attributegroupsservice = value;
            }
        }
        #endregion
        #region ConstructorsDestructors
        /// <summary>
        /// The argument is stored without a null check, so a null here only surfaces at the first
        /// service call.
        /// </summary>
        public AttributeGroupsServiceSap(SAPbobsCOM.AttributeGroupsService __attributegroupsservice)
        {
            attributegroupsservice = __attributegroupsservice;
        }
        #endregion
        #region Properties
        public string Token
        {
            get
            {
                return irz;
            }
            set
            {
                irz = value;
            }
        }
        #endregion
        #region Methods

        public object GetDataInterface(AttributeGroupsServiceDataInterfaces enumMSDI)
        {
            // The caller's enum value is converted to the COM enum before the call, and the
            // returned COM object is wrapped with this instance passed along.
            return Wrapper.Wrapper.GetWrapper(attributegroupsservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AttributeGroupsServiceDataInterfaces>(enumMSDI)), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(attributegroupsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(attributegroupsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public AttributeGroup Get(AttributeGroupParams pIAttributeGroupParams)
        {
                // The `as` cast gives null for a null argument or one that is not an
                // AttributeGroupParamsSap, so reading OriginalSapObject then throws
                // NullReferenceException rather than InvalidCastException.
                SAPbobsCOM.AttributeGroupParams _piattributegroupparams = (pIAttributeGroupParams as AttributeGroupParamsSap).OriginalSapObject;
                var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AttributeGroup>(attributegroupsservice.Get(_piattributegroupparams), this);
                // The descriptor pairs the wrapped result with a delegate that repeats the same
                // Get with the same params; the lambda reads the field when invoked, so it uses
                // whatever COM object the service holds at that time.
                disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
                {
                    BaseObject = result,
                    GetOriginSAPValueMethod = () =>
                    {
                        return attributegroupsservice.Get(_piattributegroupparams);
                    },
                    NameMethod =
                                    "Get"
                });
                // Runs only after the COM call returned and the descriptor was recorded; if the
                // COM call throws, neither happens.
                Execute(OriginalSapObject, "Get");
                return result;
        }

        public AttributeGroupParams Add(AttributeGroup pIAttributeGroup)
        {
                SAPbobsCOM.AttributeGroup _piattributegroup = (pIAttributeGroup as AttributeGroupSap).OriginalSapObject;
                // The COM service returns the params of the new group, which are wrapped like the
                // Get result.
                var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AttributeGroupParams>(attributegroupsservice.Add(_piattributegroup), this);
                disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
                {
                    BaseObject = result,
                    GetOriginSAPValueMethod = () =>
                    {
                        return attributegroupsservice.Add(_piattributegroup);
                    },
                    NameMethod =
                                    "Add"
                });
                Execute(OriginalSapObject, "Add");
                return result;
        }

        public void Delete(AttributeGroupParams pIAttributeGroupParams)
        {
                SAPbobsCOM.AttributeGroupParams p = (pIAttributeGroupParams as AttributeGroupParamsSap).OriginalSapObject;
                // Delete and Update return nothing, so no descriptor is recorded, only Execute.
                attributegroupsservice.Delete(p);
                Execute(OriginalSapObject, "Delete");
        }

        public void Update(AttributeGroup pIAttributeGroup)
        {
                SAPbobsCOM.AttributeGroup p = (pIAttributeGroup as AttributeGroupSap).OriginalSapObject;
                attributegroupsservice.Update(p);
                Execute(OriginalSapObject, "Update");
        }

        public AttributeGroupParamsCollection GetList()
        {
                // Takes no input, so the replay delegate below needs no captured arguments.
                var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AttributeGroupParamsCollection>(attributegroupsservice.GetList(), this);
                disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
                {
                    BaseObject = result,
                    GetOriginSAPValueMethod = () =>
                    {
                        return attributegroupsservice.GetList();
                    },
                    NameMethod =
                                    "GetList"
                });
                Execute(OriginalSapObject, "GetList");
                return result;
        }

        public override void DisposeImp()
        {
                // Nulling after release keeps the field from pointing at a released COM object.
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
                return attributegroupsservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
                // The dynamic cast defers the conversion to run time, so an object that is not the
                // COM service type fails here on assignment.
                attributegroupsservice = (dynamic)newObject;
        }
        #endregion
    }
}
