/*
 * Wraps a SAP SensitiveDataAccess COM object behind the CylaLia SensitiveDataAccess interface.
 * Every property except Token reads and writes straight through to the wrapped object, while Token
 * lives only in this wrapper. The XML import methods and ToXMLFile make the COM call first and
 * then pass the wrapped object and the method name to the base class's Execute. DisposeImp
 * releases the COM object, and the get and set methods let the base class read or swap the wrapped
 * instance.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SensitiveDataAccess))]
    [Log]
    internal class SensitiveDataAccessSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SensitiveDataAccess
    {
        #region Declarations\References
        /// <summary>
        /// The wrapped COM object, set by the constructor or SetOriginalSapObject. Every forwarding
        /// member dereferences it, so once DisposeImp nulls it, those members throw a
        /// NullReferenceException.
        /// </summary>
        SAPbobsCOM.SensitiveDataAccess sensitivedataaccess = null;
        /// <summary>
        /// Token is kept only here and is never copied onto the COM object.
        /// </summary>
        private string token;
        #endregion Declarations\References

        /// <summary>
        /// This property and the field share the same storage; the private setter is used only by
        /// DisposeImp.
        /// </summary>
        public SAPbobsCOM.SensitiveDataAccess OriginalSapObject { get { return this.sensitivedataaccess; } private set { this.sensitivedataaccess = value; } }

        public SensitiveDataAccessSap(SAPbobsCOM.SensitiveDataAccess __sensitivedataaccess)
        {
            sensitivedataaccess = __sensitivedataaccess;
        }

         [Log]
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
         /// <summary>
         /// Table and the properties below have no cache, so each get or set is a separate call on
         /// the COM object.
         /// </summary>
         [Log]
        public string Table
        {
            get
            {
                    return sensitivedataaccess.Table;
            }
            set
            {
                    sensitivedataaccess.Table = value;
            }
        }

        [Log]
        public string Key1
        {
            get
            {
                    return sensitivedataaccess.Key1;
            }
            set
            {
                    sensitivedataaccess.Key1 = value;
            }
        }

        [Log]
        public string Key2
        {
            get
            {
                    return sensitivedataaccess.Key2;
            }
            set
            {
                    sensitivedataaccess.Key2 = value;
            }
        }

        [Log]
        public string Key3
        {
            get
            {
                    return sensitivedataaccess.Key3;
            }
            set
            {
                    sensitivedataaccess.Key3 = value;
            }
        }

        [Log]
        public string Key4
        {
            get
            {
                    return sensitivedataaccess.Key4;
            }
            set
            {
                    sensitivedataaccess.Key4 = value;
            }
        }

        [Log]
        public string PropertyName
        {
            get
            {
                    return sensitivedataaccess.PropertyName;
            }
            set
            {
                    sensitivedataaccess.PropertyName = value;
            }
        }

        /// <summary>
        /// PropertyID is the one integer member, passed as is in both directions.
        /// </summary>
        [Log]
        public System.Int32 PropertyID
        {
            get
            {
                    return sensitivedataaccess.PropertyID;
            }
            set
            {
                    sensitivedataaccess.PropertyID = value;
            }
        }

        [Log]
        public string PropertyValue
        {
            get
            {
                    return sensitivedataaccess.PropertyValue;
            }
            set
            {
                    sensitivedataaccess.PropertyValue = value;
            }
        }

        public void ToXMLFile(System.String bstrFileName)
        {
                sensitivedataaccess.ToXMLFile(bstrFileName);
                // Execute runs only after the COM call returns; if ToXMLFile throws, Execute is
                // skipped.
                Execute(OriginalSapObject, "ToXMLFile");
        }

        public System.String ToXMLString()
        {
                // This export and GetXMLSchema return the COM result without calling Execute.
                return sensitivedataaccess.ToXMLString();
        }

        /// <summary>
        /// Generating an XML schema file from the existing semantic object.
        /// </summary>
        /// <returns>XML schema file in a string format.</returns>
        /// <seealso cref = "FromXMLString">FromXMLString</seealso>
        /// <seealso cref = "FromXMLFile">FromXMLFile</seealso>
        /// <seealso cref = "GetXMLSchema">GetXMLSchema</seealso>
        /// <seealso cref = "ToXMLString">ToXMLString</seealso>
        /// <seealso cref = "ToXMLFile">ToXMLFile</seealso>
        public System.String GetXMLSchema()
        {
                return sensitivedataaccess.GetXMLSchema();
        }

        public void FromXMLFile(System.String bstrFileName)
        {
                sensitivedataaccess.FromXMLFile(bstrFileName);
                Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(System.String bstrXML)
        {
                sensitivedataaccess.FromXMLString(bstrXML);
                Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The object is released while the reference still exists, and only then cleared.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            // Returns the same field that OriginalSapObject exposes.
            return sensitivedataaccess as object;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts at run time, so an object that is not a
            // SensitiveDataAccess fails here at run time instead of at compile time.
            sensitivedataaccess = (dynamic)newObject;
        }
    }
}
