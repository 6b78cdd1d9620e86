/*
 * Wraps an SAPbobsCOM.ItemCycleCount COM object behind the ItemCycleCount interface, and forwards
 * each property read and write straight to the held object. Enum values are mapped between the SAP
 * and CylaLia BoYesNoEnum types through Wrapper.ConvertEnum. UserFields is wrapped on first use
 * and registered in the inherited disposables list. DisposeImp releases the COM object and clears
 * the reference, so the wrapper should not be used afterwards. SetOriginalSapObject swaps in a
 * different COM object.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ItemCycleCount))]
    class ItemCycleCountSap
        : BaseCOMBridge
        , ItemCycleCount
    {
        /// <summary>
        /// Single backing field shared by OriginalSapObject, every forwarding property and the
        /// IBaseSap methods, so replacing it redirects all of them at once.
        /// </summary>
        private SAPbobsCOM.ItemCycleCount itemcyclecount;
        public SAPbobsCOM.ItemCycleCount OriginalSapObject
        {
            get
            {
                return itemcyclecount;
            }
            private set
            {
                itemcyclecount = value;
            }
        }
        public ItemCycleCountSap(SAPbobsCOM.ItemCycleCount __itemcyclecount)
        {
           
            itemcyclecount = __itemcyclecount;
        }
        /// <summary>
        /// Stored only; nothing in this class reads it.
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
      
        public int Count
        {
            get
            {
                return itemcyclecount.Count;
            }
        }
        private CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Built once and cached, so repeated reads return the same wrapper instance.
                if (userfields == null)
                {
                    userfields = (CylaLia.BaseLayer.DI.UserFields)Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(itemcyclecount.UserFields, this);
                    // The descriptor's delegate re-reads UserFields from the COM object, and
                    // NameProperty labels the entry.
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => itemcyclecount.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        public int CycleCode
        {
            get
            {
                return itemcyclecount.CycleCode;
            }
            set
            {
                
                itemcyclecount.CycleCode = value;
            }
        }
    
        public CylaLia.BaseLayer.DI.BoYesNoEnum Alert
        {
            get
            {
                // ConvertEnum maps the value across the two enum types; the setter below maps it
                // back the other way.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(itemcyclecount.Alert);
            }
            set
            {
                
                itemcyclecount.Alert = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public System.DateTime NextCountingDate
        {
            get
            {
                return itemcyclecount.NextCountingDate;
            }
            set
            {
                
                itemcyclecount.NextCountingDate = value;
            }
        }
        public System.DateTime AlertTime
        {
            get
            {
                return itemcyclecount.AlertTime;
            }
            set
            {
               
                itemcyclecount.AlertTime = value;
            }
        }

        public int DestinationUser
        {
            get
            {
                return itemcyclecount.DestinationUser;
            }
            set
            {
               
                itemcyclecount.DestinationUser = value;
            }
        }
        public string WarehouseCode
        {
            get
            {
                return itemcyclecount.WarehouseCode;
            }
            set
            {
                
                itemcyclecount.WarehouseCode = value;
            }
        }

        public override void DisposeImp()
        {
       
            try
            {
                // Releasing comes before nulling, because the release call needs the reference,
                // and nulling afterwards stops the same object being released a second time.
                Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
                this.OriginalSapObject = null;
            }
            catch (Exception)
            {
               
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        #region IBaseSap implementation
    
        public override object GetOriginalSapObject()
        {
           
            try
            {
                return itemcyclecount;
            }
            catch (Exception)
            {
              
                throw;
            }
        }


        public override void SetOriginalSapObject(Object newObject)
        {
           
            try
            {
                // Any object that is not an ItemCycleCount makes the cast throw
                // InvalidCastException, and the field keeps its previous value.
                this.itemcyclecount = (SAPbobsCOM.ItemCycleCount)newObject;
            }
            catch (Exception)
            {
          
                throw;
            }
        }


        #endregion
    }



}
