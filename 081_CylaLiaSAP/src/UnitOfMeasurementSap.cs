/*
 * Wraps a SAPbobsCOM UnitOfMeasurement COM object behind the UnitOfMeasurement interface. Every
 * property read and write goes straight to the held COM object. Only the Token string and the
 * lazily built UserFields wrapper are kept locally. The XML methods delegate to the COM object,
 * and ToXMLFile and the two FromXML methods then pass the method name to the base Execute.
 * SetOriginalSapObject can swap in a different COM object, which all forwarding members use from
 * then on, while DisposeImp releases the object and clears the reference.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.UnitOfMeasurement))]
    class UnitOfMeasurementSap : BaseCOMBridge, UnitOfMeasurement
    {
        /// <summary>
        /// Replaced by SetOriginalSapObject and set to null by DisposeImp, so any forwarding member
        /// used after disposal throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.UnitOfMeasurement unitofmeasurement;
        public SAPbobsCOM.UnitOfMeasurement OriginalSapObject { get => unitofmeasurement; private set => unitofmeasurement = value; }
        public UnitOfMeasurementSap(SAPbobsCOM.UnitOfMeasurement __unitofmeasurement) { unitofmeasurement = __unitofmeasurement; }
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string sde;
        public string Token
        {
            get { return sde; }
            set{ sde = value; }
        }

        /// <summary>
        /// Read-only, because only a getter is forwarded.
        /// </summary>
        public int AbsEntry => unitofmeasurement.AbsEntry;

        public string Code
        {
            get => unitofmeasurement.Code;
            set => unitofmeasurement.Code = value;
        }

        public string Name
        {
            get => unitofmeasurement.Name;
            set => unitofmeasurement.Name = value;
        }

        /// <summary>
        /// Each dimension is a double value paired with an int unit field, and both pass through
        /// unchanged, with no conversion between units here.
        /// </summary>
        public double Length1
        {
            get => unitofmeasurement.Length1;
            set => unitofmeasurement.Length1 = value;
        }

        public int Length1Unit
        {
            get => unitofmeasurement.Length1Unit;
            set => unitofmeasurement.Length1Unit = value;
        }

        public double Length2
        {
            get => unitofmeasurement.Length2;
            set => unitofmeasurement.Length2 = value;
        }

        public int Length2Unit
        {
            get => unitofmeasurement.Length2Unit;
            set => unitofmeasurement.Length2Unit = value;
        }

        public double Width1
        {
            get => unitofmeasurement.Width1;
            set => unitofmeasurement.Width1 = value;
        }

        public int Width1Unit
        {
            get => unitofmeasurement.Width1Unit;
            set => unitofmeasurement.Width1Unit = value;
        }

        public double Width2
        {
            get => unitofmeasurement.Width2;
            set => unitofmeasurement.Width2 = value;
        }

        public int Width2Unit
        {
            get => unitofmeasurement.Width2Unit;
            set => unitofmeasurement.Width2Unit = value;
        }

        public double Height1
        {
            get => unitofmeasurement.Height1;
            set => unitofmeasurement.Height1 = value;
        }

        public int Height1Unit
        {
            get => unitofmeasurement.Height1Unit;
            set => unitofmeasurement.Height1Unit = value;
        }

        public double Height2
        {
            get => unitofmeasurement.Height2;
            set => unitofmeasurement.Height2 = value;
        }

        public int Height2Unit
        {
            get => unitofmeasurement.Height2Unit;
            set => unitofmeasurement.Height2Unit = value;
        }

        public double Volume
        {
            get => unitofmeasurement.Volume;
            set => unitofmeasurement.Volume = value;
        }

        public int VolumeUnit
        {
            get => unitofmeasurement.VolumeUnit;
            set => unitofmeasurement.VolumeUnit = value;
        }

        public double Weight1
        {
            get => unitofmeasurement.Weight1;
            set => unitofmeasurement.Weight1 = value;
        }

        public int Weight1Unit
        {
            get => unitofmeasurement.Weight1Unit;
            set => unitofmeasurement.Weight1Unit = value;
        }

        public double Weight2
        {
            get => unitofmeasurement.Weight2;
            set => unitofmeasurement.Weight2 = value;
        }

        public int Weight2Unit
        {
            get => unitofmeasurement.Weight2Unit;
            set => unitofmeasurement.Weight2Unit = value;
        }

        public string InternationalSymbol
        {
            get => unitofmeasurement.InternationalSymbol;
            set => unitofmeasurement.InternationalSymbol = value;
        }

        public int EWBUnitEntry
        {
            get => unitofmeasurement.EWBUnitEntry;
            set => unitofmeasurement.EWBUnitEntry = value;
        }

        /// <summary>
        /// Cached wrapper, null until UserFields is first read.
        /// </summary>
        private Fields userfields;

        public Fields UserFields
        {
            get
            {
                // Built only on first access, so repeated reads return the same wrapper. The
                // descriptor added to disposables holds a lambda that reads UserFields from the
                // current field at call time, so it follows a COM object installed later through
                // SetOriginalSapObject.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(unitofmeasurement.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => unitofmeasurement.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        /// <summary>
        /// The COM call runs first and Execute runs after it, so Execute is not reached if the COM
        /// call throws.
        /// </summary>
        public void ToXMLFile(string bstrFileName) { unitofmeasurement.ToXMLFile(bstrFileName); Execute(OriginalSapObject,"ToXMLFile"); }
        /// <summary>
        /// Unlike the file and load methods, ToXMLString and GetXMLSchema return the COM result
        /// without calling Execute.
        /// </summary>
        public string ToXMLString() { return unitofmeasurement.ToXMLString(); }
        public string GetXMLSchema() { return unitofmeasurement.GetXMLSchema(); }
        public void FromXMLFile(string bstrFileName) { unitofmeasurement.FromXMLFile(bstrFileName); Execute(OriginalSapObject,"FromXMLFile"); }
        public void FromXMLString(string bstrXML) { unitofmeasurement.FromXMLString(bstrXML); Execute(OriginalSapObject, "FromXMLString"); }
        /// <summary>
        /// Releases through the property and then nulls it, which sets the private field.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return unitofmeasurement;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time. An object of another type throws
            // there, while null is stored as is.
            unitofmeasurement = (dynamic)newObject;
        }
    }
}
