using Microsoft.CSharp.RuntimeBinder;
using PostSharp.Patterns.Diagnostics;
using System.Runtime.CompilerServices;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    using DI = CylaLia.BaseLayer.DI;
    /// <summary>
    /// Marks this class as the wrapper for the COM ResourceDailyCapacity type.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ResourceDailyCapacity))]

    internal class ResourceDailyCapacitySap : BaseCOMBridge, DI.ResourceDailyCapacity
    {
        #region PrivateParameters.
        private SAPbobsCOM.ResourceDailyCapacity resourcedailycapacity;
        private string token;
        #endregion

        #region PrivateMethods.
        /// <summary>
        /// Returns the same field as GetOriginalSapObject; the setter is private, so outside code
        /// can replace the object only through SetOriginalSapObject.
        /// </summary>
        public SAPbobsCOM.ResourceDailyCapacity OriginalSapObject
        {
            get
            {
                return this.resourcedailycapacity;
            }
            [Log]
            private set
            {
                this.resourcedailycapacity = value;
            }
        }
        #endregion

        #region ConstructorsDestructors.
        /// <summary>
        /// Creates and new element of type ResourceDailyCapacity.
        /// </summary>
        /// <param name="__resourcedailycapacity">Core CrossLinked object.</param>
        [Log]
        public ResourceDailyCapacitySap(SAPbobsCOM.ResourceDailyCapacity __resourcedailycapacity)
        {
            // The object passed in is kept as it is, without a null check, so a null argument only
            // fails on first use.
            this.resourcedailycapacity = __resourcedailycapacity;
        }
        #endregion

        #region PublicMethods.

        /// <summary>
        /// The token used by this object to identify it on the accessing channel.
        /// </summary>
        public string Token
        {
            get
            {
                return this.token;
            }
            [Log]
            set
            {
                this.token = value;
            }
        }

        /// <summary>
        /// Code
        /// </summary>
        public string Code
        {
            get
            {
                // Code has no setter here; it can only be read from the wrapped object.
                return this.resourcedailycapacity.Code;
            }
        }

        /// <summary>
        /// Weekday
        /// </summary>
        public DI.ResourceDailyCapacityWeekdayEnum Weekday
        {
            get
            {
                // The COM enum is converted into the DI enum on every read, so both enums have to
                // hold the same weekdays.
                return Wrapper.Wrapper.ConvertEnum<DI.ResourceDailyCapacityWeekdayEnum>(this.resourcedailycapacity.Weekday);
            }
            [Log]
            set
            {
                // Writes convert the other way, from the DI enum back into the COM enum.
                this.resourcedailycapacity.Weekday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceDailyCapacityWeekdayEnum>(value);
            }
        }

        /// <summary>
        /// Factor1
        /// </summary>
        public double Factor1
        {
            get
            {
                return this.resourcedailycapacity.Factor1;
            }
            [Log]
            set
            {
                this.resourcedailycapacity.Factor1 = value;
            }
        }

        /// <summary>
        /// Factor2
        /// </summary>
        public double Factor2
        {
            get
            {
                return this.resourcedailycapacity.Factor2;
            }
            [Log]
            set
            {
                this.resourcedailycapacity.Factor2 = value;
            }
        }

        /// <summary>
        /// Factor3
        /// </summary>
        public double Factor3
        {
            get
            {
                return this.resourcedailycapacity.Factor3;
            }
            [Log]
            set
            {
                this.resourcedailycapacity.Factor3 = value;
            }
        }

        /// <summary>
        /// Factor4
        /// </summary>
        public double Factor4
        {
            get
            {
                return this.resourcedailycapacity.Factor4;
            }
            [Log]
            set
            {
                this.resourcedailycapacity.Factor4 = value;
            }
        }

        /// <summary>
        /// Total
        /// </summary>
        public double Total
        {
            get
            {
                return this.resourcedailycapacity.Total;
            }
            [Log]
            set
            {
                this.resourcedailycapacity.Total = value;
            }
        }

        /// <summary>
        /// Remarks
        /// </summary>
        public string Remarks
        {
            get
            {
                return this.resourcedailycapacity.Remarks;
            }
            [Log]
            set
            {
                this.resourcedailycapacity.Remarks = value;
            }
        }

        /// <summary>
        /// SingleRun
        /// </summary>
        public double SingleRun
        {
            get
            {
                return this.resourcedailycapacity.SingleRun;
            }
            [Log]
            set
            {
                this.resourcedailycapacity.SingleRun = value;
            }
        }

        /// <summary>
        /// Generates physical XML file.
        /// </summary>
        /// <param name="bstrFileName">The name of XML file to <br />be generated. This must be a fully qualified file <br />name (<b>absolute path</b> and <b>file name</b>).</param>
        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            resourcedailycapacity.ToXMLFile(bstrFileName);
            // The call on the COM object runs first, and Execute then receives the same wrapped
            // object with the method name, so both act on one instance.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Generates an XML object.
        /// </summary>
        /// <returns>The newly generated XML string.</returns>
        [Log]
        public string ToXMLString()
        {
                // Unlike the file and load calls, this passes nothing to Execute; the string comes
                // straight from the COM object.
                return resourcedailycapacity.ToXMLString();
        }

        /// <summary>
        /// Generates an XML Schema object.
        /// </summary>
        /// <returns>The newly generated XSD string.</returns>
        [Log]
        public string GetXMLSchema()
        {
                return resourcedailycapacity.GetXMLSchema();
        }

        /// <summary>
        /// Reads an XML file and uses it to populate the object.
        /// </summary>
        /// <param name="bstrFileName">The file to be loaded. This must be a fully qualified file name.</param>
        [Log]
        public void FromXMLFile(string bstrFileName)
        {
            resourcedailycapacity.FromXMLFile(bstrFileName);
            // The object is populated from the file before Execute is handed the wrapped object
            // and the call name.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        /// <summary>
        /// Reads an XML string and uses it to populate the object.
        /// </summary>
        /// <param name="bstrXML">The XML string to be parsed.</param>
        [Log]
        public void FromXMLString(string bstrXML)
        {
            resourcedailycapacity.FromXMLString(bstrXML);
            // Same order as FromXMLFile: parse into the COM object first, then pass the object and
            // call name to Execute.
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Provides a mean to execution specific disposal tasks
        /// </summary>
        [Log]
        public override void DisposeImp()
        {
            // The COM object is released before the field is cleared, so that the release still
            // has the reference; afterwards any member that reads the wrapped object fails on
            // null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Going through the private setter, rather than the field, keeps the clearing inside
            // the logged path.
            OriginalSapObject = null;
        }
        
        [Log]
        public override object GetOriginalSapObject()
        {
            return resourcedailycapacity;
        }
        #endregion
        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an argument that is not a
            // ResourceDailyCapacity fails here with a RuntimeBinderException rather than at
            // compile time.
            resourcedailycapacity = (dynamic)newObject;
        }
        
    }
}
