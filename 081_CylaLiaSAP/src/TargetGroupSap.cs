/*
 * Wraps a SAP `TargetGroup` COM object behind the BaseLayer `TargetGroup` interface, forwarding
 * each property and XML call to the wrapped object. Enum values are converted between the SAP and
 * BaseLayer enum types on each read and write. The details collection is wrapped only on first
 * access and registered in the inherited `disposables` list. XML loading and file saving also call
 * `Execute` with the method name. `DisposeImp` releases the COM object, and the get/set
 * original-object overrides let the base class read or swap it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TargetGroup))]
    internal class TargetGroupSap : BaseCOMBridge, TargetGroup, IDisposable, IBaseSap
    {
        /// <summary>
        /// Every property and XML method reads through this field, so after `DisposeImp` nulls it
        /// those calls would throw `NullReferenceException`.
        /// </summary>
        private SAPbobsCOM.TargetGroup targetgroup;
        /// <summary>
        /// Cached wrapper, built on the first read of `TargetGroupsDetails` and reused afterwards.
        /// </summary>
        private CylaLia.BaseLayer.DI.TargetGroupsDetails targetgroupsdetails;
        /// <summary>
        /// Only stored and returned by `Token`; nothing else in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.TargetGroup OriginalSapObject
        {
            get
            {
                return this.targetgroup;
            }
            private set
            {
                this.targetgroup = value;
            }
        }

        public TargetGroupSap(SAPbobsCOM.TargetGroup __targetgroup)
        {
            this.targetgroup = __targetgroup;
        }

        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public string TargetGroupCode
        {
            get
            {
                return this.targetgroup.TargetGroupCode;
            }
            set
            {
                this.targetgroup.TargetGroupCode = value;
            }
        }

        public string TargetGroupName
        {
            get
            {
                return this.targetgroup.TargetGroupName;
            }
            set
            {
                this.targetgroup.TargetGroupName = value;
            }
        }

        public CylaLia.BaseLayer.DI.TargetGroupsDetails TargetGroupsDetails
        {
            get
            {
                // The null check makes wrapping and registration happen once; without it each read
                // would add another descriptor to `disposables`.
                if (targetgroupsdetails == null)
                {
                    this.targetgroupsdetails = (TargetGroupsDetails)Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TargetGroupsDetails>(this.targetgroup.TargetGroupsDetails, this);
                    // The descriptor keeps a lambda rather than the current value, so it re-reads
                    // `TargetGroupsDetails` from whatever object `targetgroup` holds when it is
                    // called.
                    disposables.Add(new DisposeDecriptor { BaseObject = targetgroupsdetails, GetOriginSAPValueMethod = () => targetgroup.TargetGroupsDetails, NameProperty = "TargetGroupsDetails" });
                }
                return targetgroupsdetails;
            }
        }

        public CylaLia.BaseLayer.DI.TargetGroupTypeEnum TargetGroupType
        {
            get
            {
                // `ConvertEnum` maps the value into the target enum type; the setter below does
                // the reverse mapping.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.TargetGroupTypeEnum>(this.targetgroup.TargetGroupType);
            }
            set
            {
                this.targetgroup.TargetGroupType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TargetGroupTypeEnum>(value);
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.targetgroup.ToXMLFile(bstrFileName);
            // Runs after the COM call succeeds; `ToXMLString` and `GetXMLSchema` make no such
            // call.
            this.Execute((object)this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.targetgroup.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.targetgroup.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.targetgroup.FromXMLFile(bstrFileName);
            this.Execute((object)this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.targetgroup.FromXMLString(bstrXML);
            this.Execute((object)this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, because once nulled it
            // can no longer be reached.
            Memory.ReleaseCOMObject((object)this.OriginalSapObject);
            this.OriginalSapObject = (SAPbobsCOM.TargetGroup)null;
        }

        public override object GetOriginalSapObject()
        {
            return (object)this.targetgroup;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The `dynamic` assignment converts at runtime, so an object that is not a SAP
            // `TargetGroup` throws here.
            this.targetgroup = ((dynamic)newObject);
        }
    }
}
