/*
 * Adapts a SAP Business One landed-cost COM object to the CylaLia LandedCost interface. Scalar
 * properties read and write straight through to the wrapped object, and Wrapper.ConvertEnum
 * translates enum values between the CylaLia and SAPbobsCOM enum types. The item-line and
 * cost-line collections are wrapped on first access and recorded in the disposables list. Each
 * record carries a delegate that fetches the raw collection again from the current landedcost
 * field. Loading from XML and writing to an XML file pass the raw object and the method name to
 * Execute after the COM call. DisposeImp releases the COM object, and the overridden get/set hooks
 * expose or replace it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
/// <summary>
/// The Wraps attribute names SAPbobsCOM.LandedCost as the COM type this class adapts.
/// </summary>
[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.LandedCost))]
internal class LandedCostSap : BaseCOMBridge, LandedCost, IDisposable, IBaseSap
{
    /// <summary>
    /// Every property and method dereferences this field. After DisposeImp sets it to null, any
    /// such access throws a NullReferenceException.
    /// </summary>
    private SAPbobsCOM.LandedCost landedcost;
    /// <summary>
    /// Token is only stored and returned here; nothing in this class reads it.
    /// </summary>
    private string token;


    /// <summary>
    /// The setter is private and is used only by DisposeImp, to clear the reference after releasing
    /// it.
    /// </summary>
    public SAPbobsCOM.LandedCost OriginalSapObject
    {
        get
        {
            return landedcost;
        }
        private set
        {
            landedcost = value;
        }
    }
    /// <summary>
    /// The argument is stored without a null check. A null object only fails later, at the first
    /// member that dereferences it.
    /// </summary>
    public LandedCostSap(SAPbobsCOM.LandedCost __landedcost)
    {
        landedcost = __landedcost;
    }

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
    /// DocEntry has no setter. LandedCostNumber, ProjectedCustoms, the before-tax, total and
    /// freight amounts, AmountToBalance and TransactionNumber, plus their FC variants where
    /// present, are exposed read-only in the same way.
    /// </summary>
    public int DocEntry
    {
        get { return landedcost.DocEntry; }
    }
    public int LandedCostNumber
    {
        get { return landedcost.LandedCostNumber; }
    }
    public DateTime PostingDate
    {
        get
        {
            return landedcost.PostingDate;
        }
        set
        {
            landedcost.PostingDate = value;
        }
    }
    public DateTime DueDate
    {
        get
        {
            return landedcost.DueDate;
        }
        set
        {
            landedcost.DueDate = value;
        }
    }
    public string VendorCode
    {
        get
        {
            return landedcost.VendorCode;
        }
        set
        {
            landedcost.VendorCode = value;
        }
    }
    public string VendorName
    {
        get
        {
            return landedcost.VendorName;
        }
        set
        {
            landedcost.VendorName = value;
        }
    }
    public string Broker
    {
        get
        {
            return landedcost.Broker;
        }
        set
        {
            landedcost.Broker = value;
        }
    }
    public string BrokerName
    {
        get
        {
            return landedcost.BrokerName;
        }
        set
        {
            landedcost.BrokerName = value;
        }
    }
    /// <summary>
    /// ConvertEnum's type argument names the target enum: the getter converts SAP to CylaLia and
    /// the setter converts CylaLia to SAP. Both enum types therefore need matching members for a
    /// value to survive the round trip.
    /// </summary>
    public CylaLia.BaseLayer.DI.LandedCostDocStatusEnum ClosedDocument
    {
        get
        {
            return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.LandedCostDocStatusEnum>(landedcost.ClosedDocument);
        }
        set
        {
            landedcost.ClosedDocument = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LandedCostDocStatusEnum>(value);
        }
    }
    public string FileNumber
    {
        get
        {
            return landedcost.FileNumber;
        }
        set
        {
            landedcost.FileNumber = value;
        }
    }
    public string Remarks
    {
        get
        {
            return landedcost.Remarks;
        }
        set
        {
            landedcost.Remarks = value;
        }
    }
    public string Reference
    {
        get
        {
            return landedcost.Reference;
        }
        set
        {
            landedcost.Reference = value;
        }
    }
    public string DocumentCurrency
    {
        get
        {
            return landedcost.DocumentCurrency;
        }
        set
        {
            landedcost.DocumentCurrency = value;
        }
    }
    public double DocumentRate
    {
        get
        {
            return landedcost.DocumentRate;
        }
        set
        {
            landedcost.DocumentRate = value;
        }
    }
    public double ProjectedCustoms
    {
        get { return landedcost.ProjectedCustoms; }
    }
    public double ActualCustoms
    {
        get
        {
            return landedcost.ActualCustoms;
        }
        set
        {
            landedcost.ActualCustoms = value;
        }
    }
    public double Tax1
    {
        get
        {
            return landedcost.Tax1;
        }
        set
        {
            landedcost.Tax1 = value;
        }
    }
    public double Tax2
    {
        get
        {
            return landedcost.Tax2;
        }
        set
        {
            landedcost.Tax2 = value;
        }
    }
    public double BeforeTax
    {
        get { return landedcost.BeforeTax; }
    }
    public double Total
    {
        get { return landedcost.Total; }
    }
    public double TotalFreightCharges
    {
        get { return landedcost.TotalFreightCharges; }
    }
    public double ProjectedCustomsFC
    {
        get { return landedcost.ProjectedCustomsFC; }
    }
    public double Tax1FC
    {
        get
        {
            return landedcost.Tax1FC;
        }
        set
        {
            landedcost.Tax1FC = value;
        }
    }
    public double Tax2FC
    {
        get
        {
            return landedcost.Tax2FC;
        }
        set
        {
            landedcost.Tax2FC = value;
        }
    }
    public double BeforeTaxFC
    {
        get { return landedcost.BeforeTaxFC; }
    }
    public double TotalFC
    {
        get { return landedcost.TotalFC; }
    }
    public double TotalFreightChargesFC
    {
        get { return landedcost.TotalFreightChargesFC; }
    }
    public int Series
    {
        get
        {
            return landedcost.Series;
        }
        set
        {
            landedcost.Series = value;
        }
    }
    /// <summary>
    /// This uses the same two-way ConvertEnum pattern as ClosedDocument, here between the two
    /// BoYesNoEnum types.
    /// </summary>
    public CylaLia.BaseLayer.DI.BoYesNoEnum CustomsAffectsInventory
    {
        get
        {
            return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(landedcost.CustomsAffectsInventory);
        }
        set
        {
            landedcost.CustomsAffectsInventory = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }
    public double AmountToBalance
    {
        get { return landedcost.AmountToBalance; }
    }
    public double AmountToBalanceFC
    {
        get { return landedcost.AmountToBalanceFC; }
    }
    public string BillofLadingNumber
    {
        get
        {
            return landedcost.BillofLadingNumber;
        }
        set
        {
            landedcost.BillofLadingNumber = value;
        }
    }
    public int TransportType
    {
        get
        {
            return landedcost.TransportType;
        }
        set
        {
            landedcost.TransportType = value;
        }
    }
    public int TransactionNumber
    {
        get { return landedcost.TransactionNumber; }
    }
    public string JournalRemarks
    {
        get
        {
            return landedcost.JournalRemarks;
        }
        set
        {
            landedcost.JournalRemarks = value;
        }
    }
    /// <summary>
    /// This field caches the wrapper for the item lines. It stays null until LandedCost_ItemLines
    /// is first read.
    /// </summary>
    CylaLia.BaseLayer.DI.LandedCost_ItemLines landedcost_itemlines;

    public CylaLia.BaseLayer.DI.LandedCost_ItemLines LandedCost_ItemLines
    {
        get
        {
            // Because of the null check, the wrapper is built and registered only once. Later
            // reads return the same instance, so the disposables list gets a single descriptor for
            // this property.
            if (landedcost_itemlines == null)
            {
                landedcost_itemlines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.LandedCost_ItemLines>(landedcost.LandedCost_ItemLines, this);
                // The descriptor stores the wrapper, the property name, and a lambda that reads
                // landedcost.LandedCost_ItemLines when it is invoked. After SetOriginalSapObject,
                // the lambda therefore yields the new object's collection, not the one that was
                // wrapped first.
                disposables.Add(new DisposeDecriptor { BaseObject = landedcost_itemlines, GetOriginSAPValueMethod = () => landedcost.LandedCost_ItemLines, NameProperty = "LandedCost_ItemLines" });
            }
            return landedcost_itemlines;
        }
    }
    CylaLia.BaseLayer.DI.LandedCost_CostLines landedcost_costlines;

    public CylaLia.BaseLayer.DI.LandedCost_CostLines LandedCost_CostLines
    {
        get
        {
            if (landedcost_costlines == null)
            {
                // This is the same lazy wrap-and-register step as for the item lines, applied to
                // the cost lines.
                landedcost_costlines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.LandedCost_CostLines>(landedcost.LandedCost_CostLines, this);
                disposables.Add(new DisposeDecriptor { BaseObject = landedcost_costlines, GetOriginSAPValueMethod = () => landedcost.LandedCost_CostLines, NameProperty = "LandedCost_CostLines" });
            }
            return landedcost_costlines;
        }
    }
    public double ActualCustomsFC
    {
        get
        {
            return landedcost.ActualCustomsFC;
        }
        set
        {
            landedcost.ActualCustomsFC = value;
        }
    }
    public int AttachmentEntry
    {
        get
        {
            return landedcost.AttachmentEntry;
        }
        set
        {
            landedcost.AttachmentEntry = value;
        }
    }


    /// <summary>
    /// The COM export runs before Execute. If ToXMLFile throws, Execute is never called.
    /// </summary>
    public void ToXMLFile(string bstrFileName)
    {
        landedcost.ToXMLFile(bstrFileName);
        this.Execute(this.OriginalSapObject, "ToXMLFile");
    }
    /// <summary>
    /// ToXMLString and GetXMLSchema return the COM result directly and do not call Execute.
    /// </summary>
    public string ToXMLString()
    {
        return landedcost.ToXMLString();
    }
    public string GetXMLSchema()
    {
        return landedcost.GetXMLSchema();
    }
    /// <summary>
    /// After the COM object loads its data from the file, Execute runs with the method name. As
    /// with ToXMLFile, a throwing COM call skips Execute.
    /// </summary>
    public void FromXMLFile(string bstrFileName)
    {
        landedcost.FromXMLFile(bstrFileName);
        this.Execute(this.OriginalSapObject, "FromXMLFile");
    }
    /// <summary>
    /// This follows the same order as FromXMLFile: the COM load runs first, then Execute with the
    /// name "FromXMLString".
    /// </summary>
    public void FromXMLString(string bstrXML)
    {
        landedcost.FromXMLString(bstrXML);
        this.Execute(this.OriginalSapObject, "FromXMLString");
    }

    /// <summary>
    /// The COM object is released first and the field is cleared second, so later
    /// GetOriginalSapObject calls return null. The cached item-line and cost-line wrappers are not
    /// cleared here.
    /// </summary>
    public override void DisposeImp()
    {
        Memory.ReleaseCOMObject(OriginalSapObject);
        OriginalSapObject = null;
    }
    /// <summary>
    /// This returns the field as is, which is null once DisposeImp has run.
    /// </summary>
    public override object GetOriginalSapObject()
    {
        return landedcost;
    }
    /// <summary>
    /// The dynamic cast makes the conversion to SAPbobsCOM.LandedCost happen at runtime, so an
    /// incompatible object fails on assignment rather than at compile time. The cached line
    /// wrappers keep their old objects; only the descriptor lambdas read the new field.
    /// </summary>
    public override void SetOriginalSapObject(object newObject)
    {
        landedcost = (dynamic)newObject;
    }
}
}
