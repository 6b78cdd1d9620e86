/*
 * Loads one record of the user-defined object by key and fills the bean and its child tables from
 * XML. GetByKey picks the source. Outside a transaction, with the data layer connected, the XML
 * comes from BulkUdoConverter; otherwise it comes from the DI GeneralService.
 * InitializeUdoFromXml20 then maps the top-level elements to header fields and each
 * "<child>Collection" element to child beans, one row per element. After a successful load the
 * bean is set up for Update and events are raised again.
 */
#nullable disable

using System;
using System.Linq;
using System.Xml.Linq;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Beans.Functional;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.Beans.Structures;
using CylaLia.Core2.Beans.Tools;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Tools;

namespace CylaLia.Core2.Beans
{
  public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
  {
    internal void InitializeUdoFromXml20(XDocument doc)
    {
      // Header fields are the direct children of the root element named after the UDO; collection
      // elements are left out because they hold the child rows.
      var childElements = doc.Element(this.udoinformation.UdoName).Elements().Where(p => !p.Name.LocalName.EndsWith("Collection"));
      this.FieldDictionary.DataManager = new ExchangeDIDataManager(this.TableName, childElements);
      this.FieldDictionary.Clean();
      foreach (var child in this.ChildDictionary)
      {
        var ChildTelements = doc.Descendants(child.Key + "Collection").FirstOrDefault();
        var rowIndex = 0;
        foreach (var row in ChildTelements.Elements())
        {
          // Row 0 reuses the child bean that already exists. Each later row first adds a bean via
          // InternalAdd, then reads it back at Childs[rowIndex], so a collection of three elements
          // fills indices 0, 1 and 2.
          if (rowIndex == 0)
          {
            this.Childs[child.Value].FieldDictionary.DataManager = new ExchangeDIDataManager(child.Key, row.Elements());
            this.Childs[child.Value].FieldDictionary.DataManager.RowIndex = rowIndex;
            this.Childs[child.Value].FieldDictionary.DataManager.NewRow = false;
          }
          else
          {
            this.Childs[child.Value].InternalAdd();
            var childBeans = this.Childs[child.Value].Childs[rowIndex] as ChildBeans;
            childBeans.FieldDictionary.DataManager = new ExchangeDIDataManager(child.Key, row.Elements());
            childBeans.FieldDictionary.DataManager.NewRow = false;
            childBeans.FieldDictionary.DataManager.RowIndex = rowIndex;
          }

          ++rowIndex;
        }
      }
    }

    private bool CanWeGetUdoDirectlyFromQuery()
    {
      // While a transaction is open, the DI service path is used rather than the data layer.
      if (ConnectionHolder.InTransaction(this.Token))
        return false;
      return DI.Database.DataLayer.GetLayerState(this.Token) == DataLayerState.Connected;
    }

    private XDocument GetXmlFromDataLayerService(string Key)
    {
      XDocument xml20 = BulkUdoConverter.GetXml(this.Token, this, Key);
      NormalizeTimesOnlyXML(xml20);
      return xml20;
    }

    private XDocument GetXmlFromSAPService(string key)
    {
      CompanyService companyService = ConnectionHolder.GetCompany(this.Token).GetCompanyService();
      GeneralService gService = companyService.GetGeneralService(this.UDOCode);
      GeneralDataParams generalDataParams = gService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
      try
      {
        // Documents are looked up by numeric DocEntry (key "15" becomes 15), other types by Code
        // as given; a non-numeric document key throws here, inside the try.
        if (this.DocumentType == UDOTypes.Document)
          generalDataParams.SetProperty("DocEntry", Convert.ToInt32(key));
        else
          generalDataParams.SetProperty("Code", key);
        // Events stay off while loading. The catch turns them back on after a failed load, and
        // GetByKey does so after a successful one.
        this.RaiseEvents = false;
        this.SAPdata = gService.GetByParams(generalDataParams);
        XDocument xdocument = XDocument.Parse(this.SAPdata.ToXMLString());
        return xdocument;
      }
      catch
      {
        this.RaiseEvents = true;
        throw;
      }
      finally
      {
        // The XML string has already been parsed, so the COM objects, SAPdata included, can be
        // released even on success.
        Memory.ReleaseComObject(this.SAPdata);
        Memory.ReleaseComObject(this.SAPParams);
        Memory.ReleaseComObject(gService);
        Memory.ReleaseComObject(generalDataParams);
        Memory.ReleaseComObject(companyService);
      }
    }

    public void Archtest()
    {
      UDOLogManager udoLogManager = new UDOLogManager();
    }

    /// <summary>The DI API's error code of a key that no record has (No matching records found).</summary>
    internal const int NoMatchingRecords = -2028;

    public virtual int GetByKey(string key)
    {
      XDocument xDocument = null;
      UDOLogManager.GetLastLogEntry(this, key);
      try
      {
        if (this.CanWeGetUdoDirectlyFromQuery())
        {
          xDocument = this.GetXmlFromDataLayerService(key);
        }
        else
        {
          xDocument = this.GetXmlFromSAPService(key);
        }
      }
      catch (System.Runtime.InteropServices.COMException e) when (e.ErrorCode == NoMatchingRecords)
      {
        // A missing key is answered with the DI error code (its callers test the result), its text in ErrorDescription.
        this._Error = e.Message;
        return e.ErrorCode;
      }
      // Only reached on success; any exception other than the missing-key code propagates to the
      // caller.
      this.InitializeUdoFromXml20(xDocument);
      if (this.DocumentType == UDOTypes.MasterData)
        this.originalCode = key;
      this.SupportedMethod = UDOBean.SupporteMethod.Update;
      this.RaiseEvents = true;
      return 0;
    }
  }
}
