/*
 * Models an item phrase master-data record stored as a user-defined object, with a change event on
 * remarks, a looked-up group name and lifecycle hooks. Adding and updating both require a phrase
 * code. Adding also generates the record key. Deletion is allowed only while no row in another
 * table refers to the phrase code.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemPhrase {
  using System;
  using CylaLia.ProcessForce.API.Core;
  using System.Collections.Generic;
  using CylaLia.Core.DI.Tools;
  using CylaLia.Core.Exceptions;


  partial class ItemPhrase : UDOBean, IItemPhrase {
    #region private field vars

    private string _code = string.Empty;
    private string _name = string.Empty;
    private string _canceled = string.Empty;
    private string _object = string.Empty;
    private string _transfered = string.Empty;
    /// <summary>
    /// Creation and update stamps default to the moment the object is constructed, using Today for
    /// the dates and Now for the times.
    /// </summary>
    private DateTime _createDate = DateTime.Today;
    private DateTime _createTime = DateTime.Now;
    private DateTime _updateDate = DateTime.Today;
    private DateTime _updateTime = DateTime.Now;
    private string _dataSource = string.Empty;
    private string _u_PhCode = string.Empty;
    private string _u_PhName = string.Empty;
    private string _u_GrpCode = string.Empty;
    private string _u_ProdOrders = string.Empty;
    private string _u_ShipDoc = string.Empty;
    private string _u_PickLists = string.Empty;
    private string _u_MSDS = string.Empty;
    private string _u_PurOrders = string.Empty;
    private string _u_Returns = string.Empty;
    private string _u_Other = string.Empty;
    private string _u_Remarks = string.Empty;
    #endregion

    #region public properties

    /// <summary>
    /// Subscribers are kept in cancelledChangedHandler under a lock on this instance, and the
    /// U_Remarks setter invokes that handler.
    /// </summary>
    public event EventHandler U_RemarksChanged {
      add { lock (this) cancelledChangedHandler += value; }
      remove { lock (this) cancelledChangedHandler -= value; }
    }
    public string U_Remarks {
      get { return this._u_Remarks; }
      set {
        // The handler fires only on an actual change and only while RaiseEvents is true, so
        // assigning the same text raises nothing.
        if (_u_Remarks != value) {
          _u_Remarks = value;
          if (cancelledChangedHandler != null && RaiseEvents)
            cancelledChangedHandler(this, EventArgs.Empty);
        }
      }
    } /* eo U_Remarks */

    public string GroupName {
      get {
        // Without a group code no lookup is made and an empty string is returned; otherwise the
        // name is fetched with the current Token on every read.
        if (string.IsNullOrEmpty(this.U_GrpCode)) return "";
        return CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemPhraseGroupName(this.Token, this.U_GrpCode);
      }
    }

    #endregion

    public ItemPhrase() {
      this.DocumentType = Core.UDOTypes.MasterData;
      this.Childs = new Dictionary<string, Core.ChildBeans>();
      this.ChildDictionary = new Dictionary<string, string>();
      this.UDOCode = "CT_PF_OIPhra";
      this.TableName = "CT_PF_OIPH";

      // Registers GroupName under its own name in List_DynamicFields, the only dynamic field set
      // here.
      List_DynamicFields = new Dictionary<string, string>();
      List_DynamicFields.Add("GroupName", "GroupName");
    }

    protected override bool BeforeAdd() {
      if (string.IsNullOrEmpty(this.U_PhCode))
        throw new CylaLia.ProcessForce.API.Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemPhrasesGroupNotFilled"), this.UDOCode);
      // The generated value is written to both Code and Name, so both hold the same value after
      // this step; an empty result aborts the add with an exception.
      CodeGenerator generatorManager = new CodeGenerator("CT_PF_OIPH");
      string code = generatorManager.GenerateCode(Token);
      if (string.IsNullOrEmpty(code))
        throw new CylaLia.ProcessForce.API.Core.UDOException("The code value could not be generated.", "CT_PF_CT_PF_OIPhra");
      this.Code = code;
      this.Name = code;

      return base.BeforeAdd();
    }

    protected override bool BeforeUpdate() {
      if (string.IsNullOrEmpty(this.U_PhCode))
        throw new CylaLia.ProcessForce.API.Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemPhrasesGroupNotFilled"), this.UDOCode);
      return base.BeforeUpdate();
    }

    public override bool CanDelete() {
      try {
        CylaLia.Core.DI.Database.QueryManager qManager = new CylaLia.Core.DI.Database.QueryManager();
        // Looks for any row in @CT_PF_IDT6 whose U_PhCode matches this phrase, and a single match
        // is enough to block deletion.
        qManager.SimpleTableName = "@CT_PF_IDT6";
        qManager.SetSimpleResultFields(new String[] { "Code" });
        qManager.SetSimpleWhereFields(new String[] { "U_PhCode" });
        using (CylaLia.Core.DI.Database.CTRecordset rcDS = qManager.ExecuteSimpleParameters(this.Token, this.U_PhCode)) {
          return rcDS.RecordCount == 0;
        }
      } catch (Exception ex) {
        // Any failure while querying is registered as an error and treated as not deletable.
        ExceptionHandler.RegisterError(ex.Message, true, ex);
        return false;
      }
    }

  }
}
