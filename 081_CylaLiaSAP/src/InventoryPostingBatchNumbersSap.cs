using CylaLia.BaseLayer.DI;
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute ties this class to the COM type it stands in for.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryPostingBatchNumbers))]
	internal class InventoryPostingBatchNumbersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryPostingBatchNumbers
	{
        #region BaseCode


        #region Private data members

        private SAPbobsCOM.InventoryPostingBatchNumbers inventorypostingbatchnumbers;

        string token;
        #endregion

        #region Properties

        public SAPbobsCOM.InventoryPostingBatchNumbers OriginalSapObject
        {
            get { return inventorypostingbatchnumbers; }
            [Log]
            private set
            {
                inventorypostingbatchnumbers = value;
            }
        }

        #endregion

        #region Constructor

        [Log]
		public InventoryPostingBatchNumbersSap(SAPbobsCOM.InventoryPostingBatchNumbers __inventorypostingbatchnumbers)
		{
			inventorypostingbatchnumbers = __inventorypostingbatchnumbers;
		}
        #endregion
        #endregion

        public string Token
        {
            get { return token; }
            [Log]
            set { token = value; }
        }

        /// <summary>
		/// Returns the number of objects in the collection.
		/// </summary>
        public int Count
		{
			get
			{
				return inventorypostingbatchnumbers.Count;
			}
		}

		/// <summary>
		/// Not supported
		/// </summary>
        [Log]
        public IEnumerator GetEnumerator()
		{
            // Lines can only be reached by index through Item, up to Count.
            throw new NotSupportedException();
		}

		/// <summary>
		/// Returns a batch number object by index.
		/// </summary>
		/// <param name="vtIndex">Input Parameters:
		/// vtIndex is the index of the object in the collection
		/// </param>
        [Log]
        public CylaLia.BaseLayer.DI.InventoryPostingBatchNumber Item(object vtIndex)
		{
			// Each call wraps a fresh line from the COM collection and records it in disposables,
			// so repeated calls for the same index add one entry per call, not one per line.
			dynamic batchNumber = SAP.Wrapper.Wrapper.GetWrapper(
			    this.inventorypostingbatchnumbers.Item(vtIndex),this);
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = batchNumber,
				GetOriginSAPValueMethod = () => inventorypostingbatchnumbers.Item(vtIndex),
				NameMethod = "Item"
			});
			// Execute runs after the wrapper is tracked, so the line is already registered for
			// release when Execute is reached.
			Execute(OriginalSapObject, "Item");
			return batchNumber;
		}

		/// <summary>
		/// Creates the InventoryPostingBatchNumber object for reading or updating data in the Batch Numbers Collection.
		/// </summary>
        [Log]
		public CylaLia.BaseLayer.DI.InventoryPostingBatchNumber Add()
		{
			dynamic batchNumber = SAP.Wrapper.Wrapper.GetWrapper(
			    this.inventorypostingbatchnumbers.Add(),this);
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = batchNumber,
				GetOriginSAPValueMethod = () => inventorypostingbatchnumbers.Add(),
				NameMethod = "Add"
			});
			Execute(OriginalSapObject, "Add");
			return batchNumber;
		}

		/// <summary>
		/// Saves the collection as an XML file while the add-on is running.
		/// </summary>
		/// <param name="bstrFileName">A string representing the name and path of the file to be created.</param>
        [Log]
        public void ToXMLFile(string bstrFileName)
		{
			 inventorypostingbatchnumbers.ToXMLFile(bstrFileName);
			 Execute(OriginalSapObject, "ToXMLFile");
		}

		/// <summary>
		/// Converts the collection to an XML string.
		/// </summary>
        [Log]
        public string ToXMLString()
		{
			return
			                 inventorypostingbatchnumbers.ToXMLString();
		}

		/// <summary>
		/// Retrieves the XML schema of the Inventory Posting: Batch Number object as a System.String.
		/// </summary>
        [Log]
        public string GetXMLSchema()
		{
			return
			                 inventorypostingbatchnumbers.GetXMLSchema();
		}

        [Log]
		public override void DisposeImp()
		{
			 // The COM object is released before the reference is cleared; after this, Count, Item
			 // and Add all dereference null until SetOriginalSapObject supplies a new object.
			 CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
		}

        [Log]
        public override object GetOriginalSapObject()
		{
            return inventorypostingbatchnumbers;
		}

        [Log]
        public override void SetOriginalSapObject(object newObject)
		{
            // The dynamic cast fails at run time if newObject is not an
            // InventoryPostingBatchNumbers.
            inventorypostingbatchnumbers = (dynamic)newObject;
		}
	}
}
