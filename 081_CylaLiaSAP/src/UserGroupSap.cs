/*
 * Wraps an SAPbobsCOM UserGroup COM object behind the CylaLia UserGroup interface by forwarding
 * each property and XML call to the wrapped instance. The category enum is converted between the
 * CylaLia and SAP enum types on both get and set. The three XML calls that return nothing also
 * pass the wrapped object and the method's name to Execute after forwarding. DisposeImp releases
 * the COM object and clears the reference, so members used after disposal dereference null.
 */
namespace CylaLia.SAP
{
    using System;
    using System.Runtime.CompilerServices;
    using CylaLia.BaseLayer;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    [Wraps(WrapperType = typeof(SAPbobsCOM.UserGroup))]
    internal class UserGroupSap : BaseCOMBridge, CylaLia.BaseLayer.DI.UserGroup, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Holds the wrapped COM object and is set by the constructor, SetOriginalSapObject and the
        /// private OriginalSapObject setter; it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.UserGroup usergroup;
        public SAPbobsCOM.UserGroup OriginalSapObject
        {
            get
            {
                return this.usergroup;
            }
            private set
            {
                this.usergroup = value;
            }
        }

        public UserGroupSap(SAPbobsCOM.UserGroup __usergroup)
        {
            this.usergroup = __usergroup;
        }
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string sfx;
        public string Token
        {
            get
            {
                return sfx;
            }
            set
            {
                sfx = value;
            }
        }

        /// <summary>
        /// Has no setter, so callers can only read the id from the wrapped object.
        /// </summary>
        public int UserGroupId { get { return usergroup.UserGroupId; } }

        public string UserGroupName
        {
            get { return usergroup.UserGroupName; }
            set { usergroup.UserGroupName = value; }
        }

        public string UserGroupDec
        {
            get { return usergroup.UserGroupDec; }
            set { usergroup.UserGroupDec = value; }
        }

        public int TPLId
        {
            get { return usergroup.TPLId; }
            set { usergroup.TPLId = value; }
        }

        public DateTime StartDate
        {
            get { return usergroup.StartDate; }
            set { usergroup.StartDate = value; }
        }

        public DateTime DueDate
        {
            get { return usergroup.DueDate; }
            set { usergroup.DueDate = value; }
        }

        public CylaLia.BaseLayer.DI.UserGroupCategoryEnum UserGroupType
        {
            // ConvertEnum maps the value into the CylaLia enum here, and the setter maps it back
            // to the SAP enum.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.UserGroupCategoryEnum>(usergroup.UserGroupType); }
            set { usergroup.UserGroupType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.UserGroupCategoryEnum>(value); }
        }

        public void ToXMLFile(string bstrFileName)
        {
            usergroup.ToXMLFile(bstrFileName);
            // Runs after the COM call, so it only runs if the export returns without throwing.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return usergroup.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return usergroup.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            usergroup.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            usergroup.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The object is released before the reference is cleared, so the release still has a
            // reference to work on.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that is not a UserGroup
            // throws here rather than failing to compile.
            this.usergroup = (dynamic)newObject;
        }
    }
}
