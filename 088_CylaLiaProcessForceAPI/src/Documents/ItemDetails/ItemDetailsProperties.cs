/*
 * Models one child row of an item-details document that links an item property code, with an
 * optional word code, range bounds, a condition and remarks, to its parent document. Stored fields
 * and display-only DS_ values are both read and written through FieldDictionary under their
 * property names, while the GetDS_ methods compute display text by looking up the property or word
 * code. InitChild registers the display-only fields and wires the events. A change of U_PrpCode
 * reaches ValueChanged, which raises U_PrpCodeChanged, and its handler copies the chosen
 * property's business partner relations into the parent document.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
  using CylaLia.ProcessForce.API.Documents.ItemProperty;
  using PostSharp.Patterns.Diagnostics;

  class ItemDetailsProperties : ChildBeans, IItemDetailsProperties
  {
    #region DS properties

    /// <summary>
    /// Row numbers are one-based for display: CurrentPos 0 yields "1" and CurrentPos 4 yields "5".
    /// The value is computed on each read and is never stored in FieldDictionary.
    /// </summary>
    public string DS_RowNumber
    {
      get
      {
        return (CurrentPos + 1).ToString();
      }
    }

    public string DS_PrpName
    {
      get
      {
        return FieldDictionary["DS_PrpName"].Value;
      }
      set
      {
        FieldDictionary["DS_PrpName"].Value = value;
      }
    }
    /// <summary>
    /// Returns the name looked up for U_PrpCode, or an empty string without any lookup when no code
    /// is set. The DS_PrpName property does not call this, so the result must be assigned to it to
    /// be shown.
    /// </summary>
    [LogAttribute]
    public string GetDS_PrpName()
    {
      return string.IsNullOrEmpty(U_PrpCode) ? string.Empty : Tools.ItemUtils.ItemDetails.GetItemDetailPropertyName(Token, U_PrpCode);
    }

    public string DS_PrpUoM
    {
      get
      {
        return FieldDictionary["DS_PrpUoM"].Value;
      }
      set
      {
        FieldDictionary["DS_PrpUoM"].Value = value;
      }
    }
    /// <summary>
    /// Follows the same pattern as GetDS_PrpName but yields the unit of measure for U_PrpCode.
    /// </summary>
    [LogAttribute]
    public string GetDS_PrpUoM()
    {
      return string.IsNullOrEmpty(U_PrpCode) ? string.Empty : Tools.ItemUtils.ItemDetails.GetItemDetailPropertyUOM(Token, U_PrpCode);
    }

    public string DS_WordName
    {
      get
      {
        return FieldDictionary["DS_WordName"].Value;
      }
      set
      {
        FieldDictionary["DS_WordName"].Value = value;
      }
    }
    /// <summary>
    /// Keyed on U_WordCode rather than U_PrpCode; an empty word code gives an empty string.
    /// </summary>
    [LogAttribute]
    public string GetDS_WordName()
    {
      return string.IsNullOrEmpty(U_WordCode) ? string.Empty : Tools.ItemUtils.ItemDetails.GetItemDetailWordName(Token, U_WordCode);
    }

    public string DS_PrpAddDate
    {
      get
      {
        return FieldDictionary["DS_PrpAddDate"].Value;
      }
      set
      {
        FieldDictionary["DS_PrpAddDate"].Value = value;
      }
    }
    /// <summary>
    /// Returns the first ten characters of the creation date text. An empty code gives an empty
    /// string, and so does a null value, one shorter than ten characters, one starting with the day
    /// written in the code, or any exception from the lookup, so callers never see an error from
    /// here.
    /// </summary>
    [LogAttribute]
    public string GetDS_PrpAddDate()
    {
      string s;
      if (string.IsNullOrEmpty(U_PrpCode))
        s = string.Empty;
      else
      {
        try
        {
          var date = Tools.ItemUtils.ItemDetails.GetItemDetailPropertyCreateDate(Token, U_PrpCode);
          if ((string.IsNullOrEmpty(date) || date.Length < 10) || date.Substring(0, 10) == "1899-12-30")
            s = string.Empty;
          else
            s = date.Substring(0, 10);
        }
        catch
        {
          s = string.Empty;
        }
      }
      return s;
    }

    public string DS_PrpUpdateDate
    {
      get
      {
        return FieldDictionary["DS_PrpUpdateDate"].Value;
      }
      set
      {
        FieldDictionary["DS_PrpUpdateDate"].Value = value;
      }
    }
    /// <summary>
    /// Unlike GetDS_PrpAddDate, the blank-date test compares the parsed DateTime, not the text. If
    /// TryParse fails, result holds DateTime.MinValue, which differs from checkDate, so the first
    /// ten characters are still returned. A parsed value with a time other than midnight on
    /// checkDate also differs and is returned.
    /// </summary>
    [LogAttribute]
    public string GetDS_PrpUpdateDate()
    {
      string s;
      DateTime checkDate = new DateTime(1899, 12, 30);
      DateTime result;
      if (string.IsNullOrEmpty(U_PrpCode))
        s = string.Empty;
      else
      {
        try
        {
          var date = Tools.ItemUtils.ItemDetails.GetItemDetailPropertyUpdateDate(Token, U_PrpCode);
          DateTime.TryParse(date, out result);
          if (string.IsNullOrEmpty(date) || date.Length < 10)
            s = string.Empty;
          else if (result == checkDate)
            s = string.Empty;
          else
            s = date.Substring(0, 10);
        }
        catch
        {
          s = string.Empty;
        }
      }
      return s;
    }
    #endregion


    /// <summary>
    /// Walks the sibling rows of this child collection through ChildBeansEnum. The non-generic
    /// enumerator below delegates here, so both yield the same rows.
    /// </summary>
    [LogAttribute]
    public IEnumerator<IItemDetailsProperties> GetEnumerator()
    {
      return new ChildBeansEnum<IItemDetailsProperties>(this);
    }


    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #endregion

    /// <summary>
    /// Each constructor only forwards to the matching ChildBeans constructor; fields and events are
    /// set up in InitChild.
    /// </summary>
    public ItemDetailsProperties(ChildBeans childBeans) : base(childBeans) { }
    public ItemDetailsProperties(bool master) : base(master) { }
    public ItemDetailsProperties(bool master, IUDOBean masterbean) : base(master, masterbean) { }

    public override void InitChild()
    {
      // DS_RowNumber gets no UDS declaration; instead it is mapped here as a dynamic field to
      // "PrpRowNoDs", which is also assigned to RowNumUDS below.
      List_DynamicFields.Add("DS_RowNumber", "PrpRowNoDs");

      // The handler is attached before ValueChanged is subscribed, so it is already in place when
      // a U_PrpCode change is relayed.
      U_PrpCodeChanged += ItemDetailsProperties_U_PrpCodeChanged;

      // Each display-only DS_ property gets a string UDS declaration that pairs its property name
      // with a data source ID. The property name matches the FieldDictionary key its getter and
      // setter use.
      var prpnameDeclaration = new UDSDeclaration("DS_PrpName", "PrpNameDs", typeof(string));
      UDSDeclaration.Add(prpnameDeclaration);

      var wordnameDeclaration = new UDSDeclaration("DS_WordName", "WrdNameDs", typeof(string));
      UDSDeclaration.Add(wordnameDeclaration);

      var prpuomDeclaration = new UDSDeclaration("DS_PrpUoM", "PrpUoMDs", typeof(string));
      UDSDeclaration.Add(prpuomDeclaration);

      var prpadddateDeclaration = new UDSDeclaration("DS_PrpAddDate", "PrpAdDtDs", typeof(string));
      UDSDeclaration.Add(prpadddateDeclaration);

      var prpupdatedateDeclaration = new UDSDeclaration("DS_PrpUpdateDate", "PrpUpDtDs", typeof(string));
      UDSDeclaration.Add(prpupdatedateDeclaration);

      RowNumUDS = "PrpRowNoDs";
      ValueChanged += ItemDetailsProperties_ValueChanged;
    }


    /// <summary>
    /// Relays only changes of U_PrpCode; other property names fall through the switch. The relay is
    /// skipped when RaiseEvents is false or nothing is subscribed.
    /// </summary>
    private void ItemDetailsProperties_ValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
    {
      switch (eventArgs.PropertyName)
      {
        case "U_PrpCode":
          if (U_PrpCodeChanged != null && RaiseEvents)
          {
            U_PrpCodeChanged(this, EventArgs.Empty);
          }
          break;
      }
    }
    private void ItemDetailsProperties_U_PrpCodeChanged(object sender, EventArgs e)
    {
      IItemProperty itemprop = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemProperty);
      itemprop.GetByKey(CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OIPR", "Code", "U_PrpCode", U_PrpCode));

      var iid = BaseUdo as IItemDetails;
      Documents._Other_.BusinessPartnerRelations.BusinessPartnerRelationsHelper.CopyRelations(itemprop.BusinessPartnerRelations, iid.BusinessPartnerRelations, U_LineNum);
    }

    /// <summary>
    /// A row counts as filled only when a property code is set; a word code, range values or
    /// remarks alone do not make it filled.
    /// </summary>
    public override bool IsRowFilled()
    {
      return !string.IsNullOrEmpty(U_PrpCode);
    }


    #region UDF properties

    /// <summary>
    /// Each stored field reads and writes FieldDictionary under its own property name. The
    /// DefaultValue attributes below are metadata only and do not assign a value themselves.
    /// </summary>
    public string Code
    {
      get
      {
        return FieldDictionary["Code"].Value;
      }
      set
      {
        FieldDictionary["Code"].Value = value;
      }
    }

    public event EventHandler CodeChanged;

    [DefaultValue(0)]
    public int LineId
    {
      get
      {
        return FieldDictionary["LineId"].Value;
      }
      set
      {
        FieldDictionary["LineId"].Value = value;
      }
    }

    public event EventHandler LineIdChanged;

    [DefaultValue("")]
    public string Object
    {
      get
      {
        return FieldDictionary["Object"].Value;
      }
      set
      {
        FieldDictionary["Object"].Value = value;
      }
    }

    public event EventHandler ObjectChanged;

    [DefaultValue(0)]
    public int LogInst
    {
      get
      {
        return FieldDictionary["LogInst"].Value;
      }
      set
      {
        FieldDictionary["LogInst"].Value = value;
      }
    }

    public event EventHandler LogInstChanged;

    [DefaultValue("")]
    public string U_PrpCode
    {
      get
      {
        return FieldDictionary["U_PrpCode"].Value;
      }
      set
      {
        FieldDictionary["U_PrpCode"].Value = value;
      }
    }

    /// <summary>
    /// Raised from ItemDetailsProperties_ValueChanged when U_PrpCode changes; InitChild subscribes
    /// the relation-copying handler to it.
    /// </summary>
    public event EventHandler U_PrpCodeChanged;

    /// <summary>
    /// Unlike the other user fields, U_Expression carries no DefaultValue attribute.
    /// </summary>
    public ConditionType U_Expression
    {
      get
      {
        return FieldDictionary["U_Expression"].Value;
      }
      set
      {
        FieldDictionary["U_Expression"].Value = value;
      }
    }

    public event EventHandler U_ExpressionChanged;

    [DefaultValue(0.0)]
    public double U_RangeValueFrom
    {
      get
      {
        return FieldDictionary["U_RangeValueFrom"].Value;
      }
      set
      {
        FieldDictionary["U_RangeValueFrom"].Value = value;
      }
    }

    public event EventHandler U_RangeValueFromChanged;

    [DefaultValue(0.0)]
    public double U_RangeValueTo
    {
      get
      {
        return FieldDictionary["U_RangeValueTo"].Value;
      }
      set
      {
        FieldDictionary["U_RangeValueTo"].Value = value;
      }
    }

    public event EventHandler U_RangeValueToChanged;

    [DefaultValue("")]
    public string U_WordCode
    {
      get
      {
        return FieldDictionary["U_WordCode"].Value;
      }
      set
      {
        FieldDictionary["U_WordCode"].Value = value;
      }
    }

    public event EventHandler U_WordCodeChanged;

    [DefaultValue("")]
    public string U_Remarks
    {
      get
      {
        return FieldDictionary["U_Remarks"].Value;
      }
      set
      {
        FieldDictionary["U_Remarks"].Value = value;
      }
    }

    public event EventHandler U_RemarksChanged;
    #endregion

    /// <summary>
    /// Reloads the matrix named by matrixId from its bound data source, so values written to that
    /// source, such as the DS_ display fields, appear in the grid. matrixId must name a matrix item
    /// on frm, or the cast throws.
    /// </summary>
    public void AfterLoadToForm(SAPbouiCOM.Form frm, string matrixId)
    {
      ((SAPbouiCOM.Matrix)frm.Items.Item(matrixId).Specific).LoadFromDataSource();
    }
  }
}
