/*
 * Wraps an SAP DI API pick-list line COM object behind the CylaLia PickLists_Lines interface.
 * Scalar properties read and write straight through to the held COM object. Child collections
 * (user fields, serial, batch and bin data) are wrapped on first read, cached, and recorded in the
 * inherited disposables list with a delegate that re-reads the raw child. Add and SetCurrentLine
 * call the COM method, then hand the object and method name to the inherited Execute. DisposeImp
 * releases the COM object and clears the reference.
 */
using System;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PickLists_Lines))]
    class PickLists_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PickLists_Lines, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The one COM reference every member reads and writes; SetOriginalSapObject replaces it
        /// and DisposeImp sets it to null.
        /// </summary>
        SAPbobsCOM.PickLists_Lines picklists_lines;
        public SAPbobsCOM.PickLists_Lines OriginalSapObject
        {
            get {
                return picklists_lines;
            }
            // Private, so only this class can swap or clear the reference; the cast rejects any
            // object that is not a PickLists_Lines.
            private set{
                picklists_lines = (SAPbobsCOM.PickLists_Lines)value;
            }
        }
        public PickLists_LinesSap(SAPbobsCOM.PickLists_Lines __picklists_lines)
        {
            // Only stores the reference; no child wrappers are built until their properties are
            // first read.
            picklists_lines = (SAPbobsCOM.PickLists_Lines)__picklists_lines;
        }
        string token;
        /// <summary>
        /// Stored and returned as given; nothing in this class reads it.
        /// </summary>
        public string Token
        {
            get {
                return token;
            }
            set{
                token = value;
            }
        }
        public int Count
        {
            get
            {
                // Read live from the COM collection, so a call to Add is reflected in the next
                // read.
                return picklists_lines.Count;
            }
        }
        CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Built once per wrapper instance; later reads return the cached object even if
                // the underlying COM object has since been swapped.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(picklists_lines.UserFields,this);
                    
					// The delegate reads the field when it is invoked, not when it is created, so
					// it yields the child of whichever COM object is held at that time.
					disposables.Add(new DisposeDecriptor
                    {
                        NameProperty = "UserFields",
                        GetOriginSAPValueMethod = delegate() { return picklists_lines.UserFields; },
                        BaseObject = userfields
                    });
                    
                }
                return userfields;
            }
        }
        /// <summary>
        /// Read-only, like LineNumber below: these values come from the COM object and cannot be
        /// set through this wrapper.
        /// </summary>
        public int AbsoluteEntry
        {
            get
            {
                return picklists_lines.AbsoluteEntry;
            }
        }
        public int LineNumber
        {
            get
            {
                return picklists_lines.LineNumber;
            }
        }
        public int OrderEntry
        {
            get
            {
                return picklists_lines.OrderEntry;
            }
            set{
                picklists_lines.OrderEntry = value;
            }
        }
        public int OrderRowID
        {
            get
            {
                return picklists_lines.OrderRowID;
            }
            set{
                picklists_lines.OrderRowID = value;
            }
        }
        public double PickedQuantity
        {
            get
            {
                return picklists_lines.PickedQuantity;
            }
            set{
                picklists_lines.PickedQuantity = value;
            }
        }
        public CylaLia.BaseLayer.DI.BoPickStatus PickStatus
        {
            get
            {
                // Maps the COM enum onto the BaseLayer enum; there is no setter, so the status
                // cannot be changed here.
                return  Wrapper.Wrapper.ConvertEnum<BoPickStatus>(picklists_lines.PickStatus);
            }
        }
        public double ReleasedQuantity
        {
            get
            {
                return picklists_lines.ReleasedQuantity;
            }
            set{
                picklists_lines.ReleasedQuantity = value;
            }
        }
        public double PreviouslyReleasedQuantity
        {
            get
            {
                // Read-only, unlike ReleasedQuantity above, which can be written back to the COM
                // line.
                return picklists_lines.PreviouslyReleasedQuantity;
            }
        }
        public string BaseObjectType
        {
            get
            {
                return picklists_lines.BaseObjectType;
            }
            set{
                picklists_lines.BaseObjectType = value;
            }
        }
        CylaLia.BaseLayer.DI.SerialNumbers serialnumbers;
        public CylaLia.BaseLayer.DI.SerialNumbers SerialNumbers
        {
            get
            {
                // Same lazy, cached pattern as UserFields: one wrapper per instance, registered
                // for disposal on first read.
                if (serialnumbers == null)
                {
                    serialnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SerialNumbers>(picklists_lines.SerialNumbers,this);
                    
					disposables.Add(new DisposeDecriptor
                    {
                        NameProperty = "SerialNumbers",
                        GetOriginSAPValueMethod = delegate() { return picklists_lines.SerialNumbers; },
                        BaseObject = serialnumbers
                    });
                    
                }
                return serialnumbers;
            }
        }
        CylaLia.BaseLayer.DI.BatchNumbers batchnumbers;
        public CylaLia.BaseLayer.DI.BatchNumbers BatchNumbers
        {
            get
            {
                if (batchnumbers == null)
                {
                    // Wrapped and registered on first read, then returned from the cache.
                    batchnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BatchNumbers>(picklists_lines.BatchNumbers,this);
                    
					disposables.Add(new DisposeDecriptor
                    {
                        NameProperty = "BatchNumbers",
                        GetOriginSAPValueMethod = delegate() { return picklists_lines.BatchNumbers; },
                        BaseObject = batchnumbers
                    });
                    
                }
                return batchnumbers;
            }
        }
        CylaLia.BaseLayer.DI.DocumentLinesBinAllocations binallocations;
        public CylaLia.BaseLayer.DI.DocumentLinesBinAllocations BinAllocations
        {
            get
            {
                if (binallocations == null)
                {
                    // Wrapped and registered on first read, then returned from the cache.
                    binallocations = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DocumentLinesBinAllocations>(picklists_lines.BinAllocations,this);
                    
					disposables.Add(new DisposeDecriptor
                    {
                        NameProperty = "BinAllocations",
                        GetOriginSAPValueMethod = delegate() { return picklists_lines.BinAllocations; },
                        BaseObject = binallocations
                    });
                    
                }
                return binallocations;
            }
        }
        public void Add()
        {
            try
            {
				// Appends a line to the COM collection first; if that throws, Execute is skipped
				// and the exception is rethrown unchanged.
				picklists_lines.Add();
				Execute(OriginalSapObject, "Add");
			}
			catch (Exception ex)
			{
			    throw;
            }
            finally {
            }
        }
        public void SetCurrentLine(int LineNum)
        {
            try
            {
				// Moves the COM cursor to the given line, so that later property reads and writes
				// act on that line. Execute runs only after the cursor move succeeds.
				picklists_lines.SetCurrentLine(LineNum);
				Execute(OriginalSapObject, "SetCurrentLine");
			}
			catch (Exception ex)
			{
			    throw;
            }
            finally {
            }
        }
        public override void DisposeImp()
        {
            try
            {
				// Releases the COM object and then clears the field. After this, every
				// pass-through property throws NullReferenceException because the field is null.
				Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
			}
			catch (Exception ex)
			{
			    throw;
            }
            finally {
            }
        }
        #region IBaseSap Members
        /// <summary>   Gets the original sap object.   </summary>
        ///
        /// <returns>   The original sap object.   </returns>
        public override object GetOriginalSapObject()
        {
            // Returns the live field, which is null once DisposeImp has run.
            return picklists_lines;
        }
        /// <summary>   Sets an original sap object.   </summary>
        ///
        /// <param name="newObject">    The new object.   </param>
        public override void SetOriginalSapObject(object newObject)
        {
            // Replaces the reference without releasing the previous COM object. A
            // non-PickLists_Lines argument throws InvalidCastException.
            picklists_lines = (SAPbobsCOM.PickLists_Lines)newObject;
        }
        #endregion
    }
}
