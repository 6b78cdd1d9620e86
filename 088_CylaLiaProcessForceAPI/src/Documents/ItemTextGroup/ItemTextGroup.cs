/*
 * Holds one item text group master-data record as a UDO bean mapped to table CT_PF_OITG. Each
 * property setter stores the new value and, only when the value actually differs, raises that
 * property's own changed event if it has subscribers and RaiseEvents is true. Before an add, the
 * record must carry a group code; a new key is then generated and written to both Code and Name
 * before the base add logic runs. Updates add no checks of their own.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.ProcessForce.API.Documents.ItemTextGroup
{
  [RequireLicence(RequiredLicenceType.PF)]
  class ItemTextGroup : UDOBean, IItemTextGroup
  {
    /// <summary>
    /// Setters compare with != before assigning, so writing the current value again raises no
    /// event. A change from empty to null does count as a change and fires the event.
    /// </summary>
    string _code = string.Empty;
    public event EventHandler CodeChanged;
    public string Code { get { return _code; } set { if (_code != value) { _code = value; if (CodeChanged != null && RaiseEvents) CodeChanged(this, EventArgs.Empty); } } }
    string _name = string.Empty;
    public event EventHandler NameChanged;
    public string Name { get { return _name; } set { if (_name != value) { _name = value; if (NameChanged != null && RaiseEvents) NameChanged(this, EventArgs.Empty); } } }
    int _docEntry;
    public event EventHandler DocEntryChanged;
    public int DocEntry { get { return _docEntry; } set { if (_docEntry != value) { _docEntry = value; if (DocEntryChanged != null && RaiseEvents) DocEntryChanged(this, EventArgs.Empty); } } }
    string _canceled = string.Empty;
    public event EventHandler CanceledChanged;
    public string Canceled { get { return _canceled; } set { if (_canceled != value) { _canceled = value; if (CanceledChanged != null && RaiseEvents) CanceledChanged(this, EventArgs.Empty); } } }
    string _object = string.Empty;
    public event EventHandler ObjectChanged;
    public string Object { get { return _object; } set { if (_object != value) { _object = value; if (ObjectChanged != null && RaiseEvents) ObjectChanged(this, EventArgs.Empty); } } }
    int _logInst;
    public event EventHandler LogInstChanged;
    public int LogInst { get { return _logInst; } set { if (_logInst != value) { _logInst = value; if (LogInstChanged != null && RaiseEvents) LogInstChanged(this, EventArgs.Empty); } } }
    int _userSign;
    public event EventHandler UserSignChanged;
    public int UserSign { get { return _userSign; } set { if (_userSign != value) { _userSign = value; if (UserSignChanged != null && RaiseEvents) UserSignChanged(this, EventArgs.Empty); } } }
    string _transfered = string.Empty;
    public event EventHandler TransferedChanged;
    public string Transfered { get { return _transfered; } set { if (_transfered != value) { _transfered = value; if (TransferedChanged != null && RaiseEvents) TransferedChanged(this, EventArgs.Empty); } } }
    /// <summary>
    /// Defaults are read when the object is constructed. Date fields use DateTime.Today, which is
    /// midnight of that day.
    /// </summary>
    DateTime _createDate = System.DateTime.Today;
    public event EventHandler CreateDateChanged;
    public DateTime CreateDate { get { return _createDate; } set { if (_createDate != value) { _createDate = value; if (CreateDateChanged != null && RaiseEvents) CreateDateChanged(this, EventArgs.Empty); } } }
    /// <summary>
    /// Time fields use DateTime.Now, so they keep the full timestamp. Two beans built moments apart
    /// get different values.
    /// </summary>
    DateTime _createTime = System.DateTime.Now;
    public event EventHandler CreateTimeChanged;
    [TimeType]
    public DateTime CreateTime { get { return _createTime; } set { if (_createTime != value) { _createTime = value; if (CreateTimeChanged != null && RaiseEvents) CreateTimeChanged(this, EventArgs.Empty); } } }
    DateTime _updateDate = System.DateTime.Today;
    public event EventHandler UpdateDateChanged;
    public DateTime UpdateDate { get { return _updateDate; } set { if (_updateDate != value) { _updateDate = value; if (UpdateDateChanged != null && RaiseEvents) UpdateDateChanged(this, EventArgs.Empty); } } }
    DateTime _updateTime = System.DateTime.Now;
    public event EventHandler UpdateTimeChanged;
    [TimeType]
    public DateTime UpdateTime { get { return _updateTime; } set { if (_updateTime != value) { _updateTime = value; if (UpdateTimeChanged != null && RaiseEvents) UpdateTimeChanged(this, EventArgs.Empty); } } }
    string _dataSource = string.Empty;
    public event EventHandler DataSourceChanged;
    public string DataSource { get { return _dataSource; } set { if (_dataSource != value) { _dataSource = value; if (DataSourceChanged != null && RaiseEvents) DataSourceChanged(this, EventArgs.Empty); } } }
    /// <summary>
    /// Must be non-empty before an add, or BeforeAdd throws. Updates do not check it again.
    /// </summary>
    string _u_GrpCode = string.Empty;
    public event EventHandler U_GrpCodeChanged;
    public string U_GrpCode { get { return _u_GrpCode; } set { if (_u_GrpCode != value) { _u_GrpCode = value; if (U_GrpCodeChanged != null && RaiseEvents) U_GrpCodeChanged(this, EventArgs.Empty); } } }
    string _u_GrpName = string.Empty;
    public event EventHandler U_GrpNameChanged;
    public string U_GrpName { get { return _u_GrpName; } set { if (_u_GrpName != value) { _u_GrpName = value; if (U_GrpNameChanged != null && RaiseEvents) U_GrpNameChanged(this, EventArgs.Empty); } } }
    string _u_GrpDescription = string.Empty;
    public event EventHandler U_GrpDescriptionChanged;
    public string U_GrpDescription { get { return _u_GrpDescription; } set { if (_u_GrpDescription != value) { _u_GrpDescription = value; if (U_GrpDescriptionChanged != null && RaiseEvents) U_GrpDescriptionChanged(this, EventArgs.Empty); } } }




    /// <summary>
    /// Registers no child tables or dynamic fields. The dictionaries start empty but non-null, so
    /// later code can enumerate or add to them without null checks.
    /// </summary>
    public ItemTextGroup()
    {
      DocumentType = CylaLia.ProcessForce.API.Core.UDOTypes.MasterData;
      Childs = new Dictionary<string, ChildBeans>();
      ChildDictionary = new Dictionary<string, string>();
      UDOCode = "CT_PF_ItemTxtGrp";
      TableName = "CT_PF_OITG";
      List_DynamicFields = new Dictionary<string, string>();
    }

    protected override bool BeforeAdd()
    {
      // The check runs before code generation, so a record rejected for a missing group code never
      // asks the generator for a key.
      if (string.IsNullOrEmpty(U_GrpCode)) throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("PF00726"), UDOCode);
      var codeGenerator = new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_OITG");
      // The generator is keyed by the same table name the constructor sets. It receives the bean's
      // Token.
      var newCode = codeGenerator.GenerateCode(Token);
      // An empty or null result stops the add here, before Code or Name is changed.
      if (string.IsNullOrEmpty(newCode)) throw new UDOException("The code value could not be generated.", UDOCode);
      // Code and Name both receive the same generated value, overwriting anything set earlier.
      // Each assignment may raise its changed event if RaiseEvents is true.
      Code = newCode;
      Name = newCode;
      // The base result is returned unchanged, so the base logic can still veto the add after the
      // code has been assigned.
      return base.BeforeAdd();
    }

    protected override bool BeforeUpdate()
    {
      // Passes straight through to the base, so an existing record keeps its Code, Name and group
      // code as they are.
      return base.BeforeUpdate();
    }
  }
}
