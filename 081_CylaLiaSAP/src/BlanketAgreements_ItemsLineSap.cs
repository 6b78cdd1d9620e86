/*
 * Wraps one COM blanket-agreement item line behind the base-layer interface and forwards nearly
 * every property read and write straight to the held COM object. The detail-lines and user-field
 * child collections are wrapped lazily on first access. Each is then added to the inherited
 * disposables list with a delegate that re-reads its value from the current COM object.
 * FromXMLFile, FromXMLString and ToXMLFile call the COM method first and then the inherited
 * Execute with the method name. DisposeImp releases the COM object and clears the reference, and
 * Get/SetOriginalSapObject let the base bridge read or swap the wrapped object.
 */
namespace CylaLia.SAP
{
    using PostSharp.Patterns.Diagnostics;
    using System;
    using CylaLia.SAP.Wrapper;


    /// <summary>
    /// The attribute pairs this wrapper with the COM type it stands for; nothing in this class
    /// reads it.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.BlanketAgreements_ItemsLine))]
    class BlanketAgreements_ItemsLineSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.BlanketAgreements_ItemsLine, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        /// <summary>
        /// Every accessor below dereferences this field. The constructor and SetOriginalSapObject
        /// set it, and DisposeImp sets it to null, so no member may be used after disposal.
        /// </summary>
        private SAPbobsCOM.BlanketAgreements_ItemsLine blanketagreements_itemsline;

        /// <summary>
        /// Public reads return the same reference as the field. The private setter is used in this
        /// class only by DisposeImp, to clear the field.
        /// </summary>
        public SAPbobsCOM.BlanketAgreements_ItemsLine OriginalSapObject
        {
            get
            {
                return blanketagreements_itemsline;
            }
            [Log("detailed")]
            private set
            {
                blanketagreements_itemsline = value;
            }
        }

        /// <summary>
        /// The argument is stored without a null check. A null is therefore accepted here and fails
        /// only when a property or method first dereferences it.
        /// </summary>
        [Log("detailed")]
        public BlanketAgreements_ItemsLineSap(SAPbobsCOM.BlanketAgreements_ItemsLine __blanketagreements_itemsline)
        {
            blanketagreements_itemsline = __blanketagreements_itemsline;
        }

        /// <summary>
        /// The token lives only on the wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        public string Token
        {

            get
            {
                return token;
            }
            [Log("detailed")]
            set
            {
                token = value;
            }
        }
        /// <summary>
        /// Only a getter is exposed, so this value cannot be changed through the wrapper. The same
        /// holds for every other property below that has no setter.
        /// </summary>
        public int AgreementNo
        {
            get
            {
                return blanketagreements_itemsline.AgreementNo;
            }
        }

        public int AgreementRowNumber
        {
            get
            {
                return blanketagreements_itemsline.AgreementRowNumber;
            }
        }

        public string ItemNo
        {
            get
            {
                return blanketagreements_itemsline.ItemNo;
            }
            [Log("detailed")]
            set
            {
                // Setters like this one write straight to the COM object with no validation or
                // caching, so a later get returns whatever the COM object then holds.
                blanketagreements_itemsline.ItemNo = value;
            }
        }

        public string ItemDescription
        {
            get
            {
                return blanketagreements_itemsline.ItemDescription;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.ItemDescription = value;
            }
        }

        public int ItemGroup
        {
            get
            {
                return blanketagreements_itemsline.ItemGroup;
            }
        }

        public double PlannedQuantity
        {
            get
            {
                return blanketagreements_itemsline.PlannedQuantity;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.PlannedQuantity = value;
            }
        }

        public double UnitPrice
        {
            get
            {
                return blanketagreements_itemsline.UnitPrice;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.UnitPrice = value;
            }
        }

        public string PriceCurrency
        {
            get
            {
                return blanketagreements_itemsline.PriceCurrency;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.PriceCurrency = value;
            }
        }

        public double CumulativeQuantity
        {
            get
            {
                return blanketagreements_itemsline.CumulativeQuantity;
            }
        }

        public double CumulativeAmountLC
        {
            get
            {
                return blanketagreements_itemsline.CumulativeAmountLC;
            }
        }

        public double CumulativeAmountFC
        {
            get
            {
                return blanketagreements_itemsline.CumulativeAmountFC;
            }
        }

        public string FreeText
        {
            get
            {
                return blanketagreements_itemsline.FreeText;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.FreeText = value;
            }
        }

        public string InventoryUOM
        {
            get
            {
                return blanketagreements_itemsline.InventoryUOM;
            }
        }

        /// <summary>
        /// Stays null until BlanketAgreements_DetailsLines is first read, and then holds the one
        /// wrapper that all later reads return.
        /// </summary>
        private CylaLia.BaseLayer.DI.BlanketAgreements_DetailsLines blanketagreements_detailslines;

        public CylaLia.BaseLayer.DI.BlanketAgreements_DetailsLines BlanketAgreements_DetailsLines
        {
            get
            {
                // Lazy creation: the first read builds the wrapper and registers it, and every
                // later read skips this block. That way only one wrapper and one descriptor are
                // ever added for this child.
                if (blanketagreements_detailslines == null)
                {
                    // Passes this wrapper as the second argument to GetWrapper, so the child
                    // wrapper is created with a reference to its owning line.
                    blanketagreements_detailslines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BlanketAgreements_DetailsLines>(blanketagreements_itemsline.BlanketAgreements_DetailsLines, this);
                    // The descriptor's delegate reads the property from the field at call time
                    // instead of capturing the current collection. If SetOriginalSapObject later
                    // swaps the COM object, the delegate yields the new object's detail lines.
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
                    {
                        BaseObject = blanketagreements_detailslines,
                        GetOriginSAPValueMethod = () => blanketagreements_itemsline.BlanketAgreements_DetailsLines,
                        NameProperty = "BlanketAgreements_DetailsLines"
                    });
                }
                return blanketagreements_detailslines;
            }
        }

        public double PortionOfReturns
        {
            get
            {
                return blanketagreements_itemsline.PortionOfReturns;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.PortionOfReturns = value;
            }
        }

        public DateTime EndOfWarranty
        {
            get
            {
                // Returns the COM value unchanged, with no conversion or check for an unset date.
                return blanketagreements_itemsline.EndOfWarranty;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.EndOfWarranty = value;
            }
        }

        /// <summary>
        /// Same lazy cache as the detail-lines field: null until UserFields is first read.
        /// </summary>
        private CylaLia.BaseLayer.DI.Fields userfields;

        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // Works the same way as the detail-lines block: the wrapper is built once and
                    // registered with a delegate that re-reads UserFields from the current COM
                    // object.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(blanketagreements_itemsline.UserFields, this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => blanketagreements_itemsline.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        public double PlannedAmountLC
        {
            get
            {
                return blanketagreements_itemsline.PlannedAmountLC;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.PlannedAmountLC = value;
            }
        }

        public double PlannedAmountFC
        {
            get
            {
                return blanketagreements_itemsline.PlannedAmountFC;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.PlannedAmountFC = value;
            }
        }

        public double LineDiscount
        {
            get
            {
                return blanketagreements_itemsline.LineDiscount;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.LineDiscount = value;
            }
        }

        public int UoMEntry
        {
            get
            {
                return blanketagreements_itemsline.UoMEntry;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.UoMEntry = value;
            }
        }

        public string UoMCode
        {
            get
            {
                return blanketagreements_itemsline.UoMCode;
            }
        }

        public double UnitsOfMeasurement
        {
            get
            {
                return blanketagreements_itemsline.UnitsOfMeasurement;
            }
        }

        public double UndeliveredCumulativeQuantity
        {
            get
            {
                return blanketagreements_itemsline.UndeliveredCumulativeQuantity;
            }
        }

        public double UndeliveredCumulativeAmountLC
        {
            get
            {
                return blanketagreements_itemsline.UndeliveredCumulativeAmountLC;
            }
        }

        public double UndeliveredCumulativeAmountFC
        {
            get
            {
                return blanketagreements_itemsline.UndeliveredCumulativeAmountFC;
            }
        }

        public int ShippingType
        {
            get
            {
                return blanketagreements_itemsline.ShippingType;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.ShippingType = value;
            }
        }

        public string Project
        {
            get
            {
                return blanketagreements_itemsline.Project;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.Project = value;
            }
        }

        public string TaxCode
        {
            get
            {
                return blanketagreements_itemsline.TaxCode;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.TaxCode = value;
            }
        }

        public double TaxRate
        {
            get
            {
                return blanketagreements_itemsline.TaxRate;
            }
        }

        public double PlannedVATAmountLC
        {
            get
            {
                return blanketagreements_itemsline.PlannedVATAmountLC;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.PlannedVATAmountLC = value;
            }
        }

        public double PlannedVATAmountFC
        {
            get
            {
                return blanketagreements_itemsline.PlannedVATAmountFC;
            }
            [Log("detailed")]
            set
            {
                blanketagreements_itemsline.PlannedVATAmountFC = value;
            }
        }

        public double CumulativeVATAmountLC
        {
            get
            {
                return blanketagreements_itemsline.CumulativeVATAmountLC;
            }
        }

        public double CumulativeVATAmountFC
        {
            get
            {
                return blanketagreements_itemsline.CumulativeVATAmountFC;
            }
        }


        [Log("detailed")]
        public void ToXMLFile(string bstrFileName)
        {
            // The COM export runs first. If it throws, Execute is not reached.
            blanketagreements_itemsline.ToXMLFile(bstrFileName);

            // Execute receives the COM object (through OriginalSapObject) together with the method
            // name as a string.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        [Log("detailed")]
        public string ToXMLString()
        {
            // Unlike the file and load methods, this one and GetXMLSchema return the COM result
            // directly and do not call Execute.
            return blanketagreements_itemsline.ToXMLString();
        }

        [Log("detailed")]
        public string GetXMLSchema()
        {
            return blanketagreements_itemsline.GetXMLSchema();
        }

        [Log("detailed")]
        public void FromXMLFile(string bstrFileName)
        {
            // Loads into the existing COM object in place. Child wrappers already cached in the
            // two lazy fields are not rebuilt here.
            blanketagreements_itemsline.FromXMLFile(bstrFileName);

            // Runs only after a successful load, because an exception from FromXMLFile skips it.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        [Log("detailed")]
        public void FromXMLString(string bstrXML)
        {
            // Same order as FromXMLFile: the COM load runs first, and Execute is reached only if
            // it succeeds.
            blanketagreements_itemsline.FromXMLString(bstrXML);

            Execute(OriginalSapObject, "FromXMLString");
        }

        [Log("detailed")]
        public override void DisposeImp()
        {
            // Release must come before the reference is cleared, because the release call reads
            // the object through the getter. Swapping the two lines would release null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, every forwarding property and method would dereference null. The cached
            // child wrappers are not touched here.
            OriginalSapObject = null;
        }

        [Log("detailed")]
        public override object GetOriginalSapObject()
        {
            // Returns the raw field, which is null after DisposeImp.
            return blanketagreements_itemsline;
        }

        [Log("detailed")]
        public override void SetOriginalSapObject(object newObject)
        {
            // Casting through dynamic defers the type conversion to run time, so an object that
            // does not match the COM interface fails here at run time, not at compile time. The
            // two cached child wrappers are not reset, although their registered delegates will
            // now read from the new object.
            blanketagreements_itemsline = (dynamic)newObject;
        }
    }
}
