/*
 * Exposes folio letter and range, attachment, ship-to code, status, passport and electronic
 * protocols of the wrapped SAPbobsCOM stock transfer. Each property reads or writes the matching
 * stocktransfer field directly, converting enums between the interface types and SAPbobsCOM types
 * with Wrapper.ConvertEnum. Setters carry a detailed logging aspect, DocumentStatus and
 * SAPPassport are read-only, and ElectronicProtocols builds its wrapper lazily and caches it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP {
  internal partial class StockTransferSap : BaseCOMBridge, StockTransfer {
    public FolioLetterEnum Letter {

      get {
        
        // The enum is converted on every read, since no value is cached here.
        return Wrapper.Wrapper.ConvertEnum<FolioLetterEnum>(stocktransfer.Letter);
      }
      [Log("detailed")]
      set {
        stocktransfer.Letter = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.FolioLetterEnum>(value);
      }
    }
    public int FolioNumberFrom {

      get {
        
        return stocktransfer.FolioNumberFrom;
      }
      [Log("detailed")]
      set {
        stocktransfer.FolioNumberFrom = value;
      }
    }
    public int FolioNumberTo {

      get {
        
        return stocktransfer.FolioNumberTo;
      }
      [Log("detailed")]
      set {
        stocktransfer.FolioNumberTo = value;
      }
    }
    public int AttachmentEntry {

      get {
        
        return stocktransfer.AttachmentEntry;
      }
      [Log("detailed")]
      set {
        stocktransfer.AttachmentEntry = value;
      }
    }
    public BoStatus DocumentStatus {
      get {
        var p = Wrapper.Wrapper.ConvertEnum<BoStatus>(stocktransfer.DocumentStatus);
        return p;
      }
    }
    public string ShipToCode {

      get {
        
        return stocktransfer.ShipToCode;
      }
      [Log("detailed")]
      set {
        stocktransfer.ShipToCode = value;
      }
    }
    public string SAPPassport {
      get {
        return stocktransfer.SAPPassport;
      }
    }
    public ElectronicProtocols ElectronicProtocols {
      get {
        // Creating and registering only when null adds one disposal descriptor per cached wrapper;
        // its lambda rereads stocktransfer.ElectronicProtocols each time it is called.
        if (electronicprotocols == null) {
          electronicprotocols = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicProtocols>(stocktransfer.ElectronicProtocols, this);
          disposables.Add(new DisposeDecriptor() { BaseObject = electronicprotocols, GetOriginSAPValueMethod = () => { return stocktransfer.ElectronicProtocols; }, NameProperty = "ElectronicProtocols" });
        }
        return electronicprotocols;
      }
    }
  }
}
