/*
 * Part of the PickOrder class. It works out which document types picking would produce and returns
 * the references of documents already created. It also exposes the header fields as typed
 * properties. Each property reads or writes one entry of FieldDictionary, keyed by the field's
 * name and cast to the property type. Two private helpers turn a DocEntry into a DocNum by
 * querying the manufacturing order and transfer order tables.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Common;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
  [RequireLicence(RequiredLicenceType.APIFiori)]
  partial class PickOrder : UDOBean, IPickOrder
  {
    #region Alert
    /// <summary>
    /// Builds a distinct list of document type keys from the required items, counting only items
    /// whose U_PickedQty is above zero. Items with zero or negative picked quantity add nothing,
    /// and no required items gives an empty list. For U_DocType "60" or "59", U_BaseType
    /// "999000001" or "999000004" picks a fixed key. Any other base type, and any other doc type,
    /// uses U_DocType itself. Example: two picked items of type "60" with base "999000001" and one
    /// of type "59" with base "5" yield "11111111111" and "59".
    /// </summary>
    public List<String> GetOutputDocumentTypes()
    {
      var outputs = new List<String>();
      // Used only as a set: the keys carry the result, the values are always empty, and the
      // ContainsKey checks keep Add from throwing on a repeated key.
      var docTypesDictionary = new Dictionary<String, String>();

      foreach (var requiredItem in this.RequiredItems)
      {
        if (requiredItem.U_PickedQty > 0)
        {
          switch (requiredItem.U_DocType)
          {
            case "60":
              switch (requiredItem.U_BaseType)
              {
                case "999000001":
                  if (!docTypesDictionary.ContainsKey("11111111111"))
                    docTypesDictionary.Add("11111111111", string.Empty);
                  // continue ends this switch section and moves the foreach on to the next
                  // required item.
                  continue;
                case "999000004":
                  if (!docTypesDictionary.ContainsKey("11111113333"))
                    docTypesDictionary.Add("11111113333", string.Empty);
                  continue;
                default:
                  // Falls back to the raw doc type when the base type matches neither special
                  // value.
                  if (!docTypesDictionary.ContainsKey(requiredItem.U_DocType))
                    docTypesDictionary.Add(requiredItem.U_DocType, string.Empty);
                  continue;
              }
            case "59":
              switch (requiredItem.U_BaseType)
              {
                case "999000001":
                  if (!docTypesDictionary.ContainsKey("11111112222"))
                    docTypesDictionary.Add("11111112222", string.Empty);
                  continue;
                case "999000004":
                  if (!docTypesDictionary.ContainsKey("11111114444"))
                    docTypesDictionary.Add("11111114444", string.Empty);
                  continue;
                default:
                  if (!docTypesDictionary.ContainsKey(requiredItem.U_DocType))
                    docTypesDictionary.Add(requiredItem.U_DocType, string.Empty);
                  continue;
              }
            // Every other doc type is recorded as it stands, whatever its base type.
            default:
              if (!docTypesDictionary.ContainsKey(requiredItem.U_DocType))
                docTypesDictionary.Add(requiredItem.U_DocType, string.Empty);
              continue;
          }
        }
      }
      outputs.AddRange(docTypesDictionary.Keys);
      return outputs;
    }

    /// <summary>
    /// When actionReferences is null, a new empty list is returned and not stored, so items added
    /// to it by the caller are lost. Otherwise the field's own list is returned, and changes the
    /// caller makes to it show up in the field.
    /// </summary>
    public List<API.Actions.DocRef> GetCreatedDocumentReferences()
    {
      if (actionReferences == null) return new List<API.Actions.DocRef>();
      else return actionReferences;
    }
    #endregion


    #region Get Properties
    /// <summary>
    /// Each getter unboxes the stored value with a direct cast. A missing key or a value of another
    /// type throws rather than giving a default. Properties with only a getter here can't be set
    /// through this class.
    /// </summary>
    public int DocEntry
    {
      get { return (int)FieldDictionary["DocEntry"].Value; }
    }

    public int DocNum
    {
      get { return (int)FieldDictionary["DocNum"].Value; }
      set { FieldDictionary["DocNum"].Value = value; }
    }

    public int Period
    {
      get { return (int)FieldDictionary["Period"].Value; }
    }

    public int Instance
    {
      get { return (int)FieldDictionary["Instance"].Value; }
    }

    public int Series
    {
      get { return (int)FieldDictionary["Series"].Value; }
      set { FieldDictionary["Series"].Value = value; }
    }

    public string Handwrtten
    {
      get { return (string)FieldDictionary["Handwrtten"].Value; }
      set
      {
        FieldDictionary["Handwrtten"].Value = value;
      }
    }

    public string Canceled
    {
      get { return (string)FieldDictionary["Canceled"].Value; }
    }

    public string Object
    {
      get { return (string)FieldDictionary["Object"].Value; }
    }

    public int LogInst
    {
      get { return (int)FieldDictionary["LogInst"].Value; }
      set
      {
        FieldDictionary["LogInst"].Value = value;
      }
    }

    public int UserSign
    {
      get { return (int)FieldDictionary["UserSign"].Value; }
      set { FieldDictionary["UserSign"].Value = value; }
    }

    public string Transfered
    {
      get { return (string)FieldDictionary["Transfered"].Value; }
    }

    public string Status
    {
      get { return (string)FieldDictionary["Status"].Value; }
    }

    public DateTime CreateDate
    {
      get { return (DateTime)FieldDictionary["CreateDate"].Value; }
      set { FieldDictionary["CreateDate"].Value = value; }
    }

    [TimeType]
    public DateTime CreateTime
    {
      get { return (DateTime)FieldDictionary["CreateTime"].Value; }
      set { FieldDictionary["CreateTime"].Value = value; }
    }

    public DateTime UpdateDate
    {
      get { return (DateTime)FieldDictionary["UpdateDate"].Value; }
      set { FieldDictionary["UpdateDate"].Value = value; }
    }

    [TimeType]
    public DateTime UpdateTime
    {
      get { return (DateTime)FieldDictionary["UpdateTime"].Value; }
      set { FieldDictionary["UpdateTime"].Value = value; }
    }

    public string DataSource
    {
      get { return (string)FieldDictionary["DataSource"].Value; }
      set { FieldDictionary["DataSource"].Value = value; }
    }

    /// <summary>
    /// Pairs the enum values 1, 2 and 3 with the codes "O", "S" and "C". The default value is
    /// PickStatus.Open.
    /// </summary>
    [EnumType(new int[] { 1, 2, 3 }, new string[] { "O", "S", "C" }, 1)]
    [System.ComponentModel.DefaultValue(PickStatus.Open)]
    public PickStatus U_Status
    {
      get { return (PickStatus)FieldDictionary["U_Status"].Value; }
      set { FieldDictionary["U_Status"].Value = value; }
    }
    public DateTime U_Date
    {
      get { return (DateTime)FieldDictionary["U_Date"].Value; }
      set { FieldDictionary["U_Date"].Value = value; }
    }
    public string U_Remarks
    {
      get { return (string)FieldDictionary["U_Remarks"].Value; }
      set { FieldDictionary["U_Remarks"].Value = value; }
    }
    public int U_Employee
    {
      get { return (int)FieldDictionary["U_Employee"].Value; }
      set { FieldDictionary["U_Employee"].Value = value; }
    }
    public string U_Ref2
    {
      get { return (string)FieldDictionary["U_Ref2"].Value; }
      set { FieldDictionary["U_Ref2"].Value = value; }
    }
    #endregion

    internal bool InternalUpdate { get; set; }
    int GetManufacturingOrderDocNum(int p)
    {
      return QueryManager.ExecuteSimpleQuery<Int32>(Token, "@CT_PF_OMOR", "DocNum", "DocEntry", p);
    }

    int GetTransferOrderDocNum(int p)
    {
      return QueryManager.ExecuteSimpleQuery<Int32>(Token, "@CT_PF_OMTR", "DocNum", "DocEntry", p);
    }
  }
}
