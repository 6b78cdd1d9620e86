/*
 * Wraps one SAPbobsCOM.ItemUoMPackages COM collection behind the ItemUoMPackages interface,
 * passing every property read and write straight to the held COM object. UoMType is the only
 * member that converts a value: it maps between the SAP enum and the wrapper's enum through
 * Wrapper.ConvertEnum in both directions. SetCurrentLine, Add and Delete first call the COM object
 * and then report the method name to the base bridge's Execute. The held object is shared by
 * OriginalSapObject, GetOriginalSapObject, SetOriginalSapObject and DisposeImp, so replacing it
 * through SetOriginalSapObject changes what every later property call reaches.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ItemUoMPackages))]
    class ItemUoMPackagesSap : BaseCOMBridge, ItemUoMPackages
    {
        /// <summary>
        /// The one COM object behind every member; DisposeImp sets it to null, so no member should
        /// be used after disposal.
        /// </summary>
        private SAPbobsCOM.ItemUoMPackages itemuompackages;
        /// <summary>
        /// The setter is private, so outside code can only read this reference; inside the class,
        /// DisposeImp clears it through this setter.
        /// </summary>
        public SAPbobsCOM.ItemUoMPackages OriginalSapObject
        {
            get
            {
                return itemuompackages;
            }
            private set
            {
                itemuompackages = value;
            }
        }

        /// <summary>
        /// Stores the given COM object as is, with no null check; Token starts out null.
        /// </summary>
        public ItemUoMPackagesSap(SAPbobsCOM.ItemUoMPackages __itemuompackages)
        {
            itemuompackages = __itemuompackages;
        }
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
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
        /// Read from the COM object on each access, so it reflects rows added or deleted since the
        /// last read.
        /// </summary>
        public int Count
        {
            get 
            { 
                return itemuompackages.Count;
            }
        }

        /// <summary>
        /// Both directions go through ConvertEnum, so a value must exist in both enums for a round
        /// trip to succeed.
        /// </summary>
        public ItemUoMTypeEnum UoMType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<ItemUoMTypeEnum>(itemuompackages.UoMType);
            }
            set
            {
                itemuompackages.UoMType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ItemUoMTypeEnum>(value);
            }
        }

        public int UoMEntry
        {
            get 
            { 
                return itemuompackages.UoMEntry;
            }
            set
            {
                itemuompackages.UoMEntry = value;
            }
        }

        public int PackageTypeEntry
        {
            get 
            { 
                return itemuompackages.PackageTypeEntry;
            }
            set
            {
                itemuompackages.PackageTypeEntry = value;
            }
        }

        /// <summary>
        /// Each measurement double has its own int unit property; the two are stored separately and
        /// nothing here converts between them, so changing Length1 leaves Length1Unit as it was.
        /// </summary>
        public double Length1
        {
            get 
            { 
                return itemuompackages.Length1;
            }
            set
            {
                itemuompackages.Length1 = value;
            }
        }

        public int Length1Unit
        {
            get 
            { 
                return itemuompackages.Length1Unit;
            }
            set
            {
                itemuompackages.Length1Unit = value;
            }
        }

        public double Length2
        {
            get 
            { 
                return itemuompackages.Length2;
            }
            set
            {
                itemuompackages.Length2 = value;
            }
        }

        public int Length2Unit
        {
            get 
            { 
                return itemuompackages.Length2Unit;
            }
            set
            {
                itemuompackages.Length2Unit = value;
            }
        }

        public double Width1
        {
            get 
            { 
                return itemuompackages.Width1;
            }
            set
            {
                itemuompackages.Width1 = value;
            }
        }

        public int Width1Unit
        {
            get 
            { 
                return itemuompackages.Width1Unit;
            }
            set
            {
                itemuompackages.Width1Unit = value;
            }
        }

        public double Width2
        {
            get 
            { 
                return itemuompackages.Width2;
            }
            set
            {
                itemuompackages.Width2 = value;
            }
        }

        public int Width2Unit
        {
            get 
            { 
                return itemuompackages.Width2Unit;
            }
            set
            {
                itemuompackages.Width2Unit = value;
            }
        }

        public double Height1
        {
            get 
            { 
                return itemuompackages.Height1;
            }
            set
            {
                itemuompackages.Height1 = value;
            }
        }

        public int Height1Unit
        {
            get 
            { 
                return itemuompackages.Height1Unit;
            }
            set
            {
                itemuompackages.Height1Unit = value;
            }
        }

        public double Height2
        {
            get 
            { 
                return itemuompackages.Height2;
            }
            set
            {
                itemuompackages.Height2 = value;
            }
        }

        public int Height2Unit
        {
            get 
            { 
                return itemuompackages.Height2Unit;
            }
            set
            {
                itemuompackages.Height2Unit = value;
            }
        }

        public double Volume
        {
            get 
            { 
                return itemuompackages.Volume;
            }
            set
            {
                itemuompackages.Volume = value;
            }
        }

        public int VolumeUnit
        {
            get 
            { 
                return itemuompackages.VolumeUnit;
            }
            set
            {
                itemuompackages.VolumeUnit = value;
            }
        }

        public double Weight1
        {
            get 
            { 
                return itemuompackages.Weight1;
            }
            set
            {
                itemuompackages.Weight1 = value;
            }
        }

        public int Weight1Unit
        {
            get 
            { 
                return itemuompackages.Weight1Unit;
            }
            set
            {
                itemuompackages.Weight1Unit = value;
            }
        }

        public double Weight2
        {
            get 
            { 
                return itemuompackages.Weight2;
            }
            set
            {
                itemuompackages.Weight2 = value;
            }
        }

        public int Weight2Unit
        {
            get 
            { 
                return itemuompackages.Weight2Unit;
            }
            set
            {
                itemuompackages.Weight2Unit = value;
            }
        }

        /// <summary>
        /// Passed through unchanged, like the dimension properties above.
        /// </summary>
        public double QuantityPerPackage
        {
            get 
            { 
                return itemuompackages.QuantityPerPackage;
            }
            set
            {
                itemuompackages.QuantityPerPackage = value;
            }
        }

        /// <summary>
        /// In the SAP DI API, the property accessors of a collection act on its current row, so
        /// this must be called before reading or writing a particular row.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            itemuompackages.SetCurrentLine(LineNum);
            // Runs only after the COM call returns, so a COM exception skips this report.
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        /// <summary>
        /// As in SetCurrentLine, the COM call comes first and Execute is called with the name "Add"
        /// only if that call did not throw.
        /// </summary>
        public void Add()
        {
            itemuompackages.Add();
            Execute(OriginalSapObject, "Add");
        }

        /// <summary>
        /// Same order as Add; Execute receives the name "Delete".
        /// </summary>
        public void Delete()
        {
            itemuompackages.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        /// <summary>
        /// Releases the COM object before clearing the reference, because the release needs the
        /// reference.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Returns the same field that OriginalSapObject returns.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return itemuompackages;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast to dynamic turns this into a runtime conversion, so an object of the wrong
            // type throws RuntimeBinderException here rather than failing to compile; the object
            // it replaces is not released.
            itemuompackages = (dynamic)newObject;
        }
    }
}
