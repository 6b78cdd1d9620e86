/*
 * Wraps a SAP Business One COM fuel-indexer object behind the BaseLayer interface and forwards
 * each property and XML method to it. For the three XML calls that write a file or load data, the
 * wrapped object and the method name are then passed to the base class's Execute. Disposal
 * releases the COM object through the shared memory helper. The base class can read or replace the
 * wrapped instance through the Get and Set overrides.
 */
namespace CylaLia.SAP
{
  [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof (SAPbobsCOM.BrazilFuelIndexer))]
  internal class BrazilFuelIndexerSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.BrazilFuelIndexer, System.IDisposable, CylaLia.BaseLayer.IBaseSap
  {
    private SAPbobsCOM.BrazilFuelIndexer brazilfuelindexer;
    /// <summary>
    /// Stored only for callers through Token; nothing else here reads it.
    /// </summary>
    private string token;

    public SAPbobsCOM.BrazilFuelIndexer OriginalSapObject
    {
      get
      {
        return this.brazilfuelindexer;
      }

      private set
      {
        this.brazilfuelindexer = value;
      }
    }

    public BrazilFuelIndexerSap(SAPbobsCOM.BrazilFuelIndexer __brazilfuelindexer)
    {
      this.brazilfuelindexer = __brazilfuelindexer;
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

    /// <summary>
    /// Read-only here because the wrapper exposes no setter for it.
    /// </summary>
    public int FuelID
    {
      get
      {
        return this.brazilfuelindexer.FuelID;
      }
    }

    public int FuelGroupCode
    {
      get
      {
        return this.brazilfuelindexer.FuelGroupCode;
      }

      set
      {
        this.brazilfuelindexer.FuelGroupCode = value;
      }
    }

    public string FuelCode
    {
      get
      {
        return this.brazilfuelindexer.FuelCode;
      }

      set
      {
        this.brazilfuelindexer.FuelCode = value;
      }
    }

    public string Description
    {
      get
      {
        return this.brazilfuelindexer.Description;
      }

      set
      {
        this.brazilfuelindexer.Description = value;
      }
    }

    public void ToXMLFile(string bstrFileName)
    {
      this.brazilfuelindexer.ToXMLFile(bstrFileName);
      // Runs only after the COM call returns, so if that call throws, Execute is skipped.
      this.Execute(this.OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString()
    {
      // Unlike the file and load methods, string output and schema reads are not followed by
      // Execute.
      return this.brazilfuelindexer.ToXMLString();
    }

    public string GetXMLSchema()
    {
      return this.brazilfuelindexer.GetXMLSchema();
    }

    public void FromXMLFile(string bstrFileName)
    {
      this.brazilfuelindexer.FromXMLFile(bstrFileName);
      this.Execute(this.OriginalSapObject, "FromXMLFile");
    }

    public void FromXMLString(string bstrXML)
    {
      this.brazilfuelindexer.FromXMLString(bstrXML);
      this.Execute(this.OriginalSapObject, "FromXMLString");
    }

    public override void DisposeImp()
    {
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
      // Clearing the reference after release means any later member call fails with a
      // NullReferenceException.
      this.OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return (object) this.brazilfuelindexer;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic conversion is checked only at run time, so an object of the wrong type fails
      // here rather than at compile time.
      this.brazilfuelindexer = (dynamic) newObject;
    }
  }
}
