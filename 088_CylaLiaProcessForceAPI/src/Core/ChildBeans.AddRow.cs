/*
 * Appends rows to a child collection of a UDO bean. Only the master child, which holds Childs,
 * builds rows; any other instance forwards the call to its master bean. Each add creates a new
 * instance of the runtime type, appends it and stores its index in the new row's CurrentPos. Under
 * NewMechanism the row gets its own FieldDictionary built from the master's field definitions,
 * with header-linked fields copied from the base UDO. Otherwise the master's UDF items are copied
 * with default values. Added runs on the new row, then the master's row-added handler fires.
 */
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Exceptions;
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace CylaLia.ProcessForce.API.Core
{
  internal partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
  {
    /// <summary>
    /// Called on the freshly built row after setup; empty here so derived rows can override it.
    /// </summary>
    public virtual void Added(UdoEventArguments args)
    {
    }

    /// <summary>
    /// The master returns the largest value among filled rows, but only under NewMechanism;
    /// otherwise it returns default(T), for example 0 for int.
    /// </summary>
    protected T GetMaxValue<T>(string columnName)
    {
      if (MasterChild)
      {
        // The Any check keeps Max off an empty sequence, so having no filled rows yields
        // default(T).
        if (((UDOBean)BaseUdo).NewMechanism && Childs.Any(p => (p as ChildBeans).IsRowFilled()))
          return Childs.Where(p => (p as ChildBeans).IsRowFilled()).Max(x => (T)x[columnName]);
        return default(T);
      }
      else
      {
        // Non-master rows ask their master, which holds the rows.
        return MasterBean.GetMaxValue<T>(columnName);
      }
    }

    public int Add()
    {
      if (MasterChild)
      {
        Type type = GetType();
        // The runtime type needs a public constructor that takes an instance of its own type; the
        // master is passed in.
        object newChild = type.GetConstructor(new Type[] { type }).Invoke(new object[] { this });
        Childs.Add(newChild as IUDOChildBean);
        // GetField finds only a public field named CurrentPos.
        FieldInfo pos = type.GetField("CurrentPos");

        // Points at the new last row: with three rows after the append, CurrentValue is 2.
        CurrentValue = Count - 1;
        pos.SetValue(newChild, CurrentValue);
        ChildBeans childBean = (ChildBeans)newChild;
        // Any exception while setting up the field dictionary removes the row from Childs again
        // and is passed on to the caller.
        try
        {
          if (((UDOBean)BaseUdo).NewMechanism)
          {
            childBean.FieldDictionary = new FieldDictionary();
            // The new row inherits the master's handler-enabled setting.
            childBean.FieldDictionary.isHandlersEnabled = FieldDictionary.isHandlersEnabled;
            childBean.FieldDictionary.InitFields(this.FieldDictionary.GetFieldInformations);
            if (!((UDOBean)BaseUdo).DIMode)
            {
              childBean.FieldDictionary.DataManager = new ExchangeUIDataManager(FieldDictionary.DataManager.DBDataSourceName);
              // The new row shares the master's DB data source.
              childBean.FieldDictionary.DataManager.DBDataSource = FieldDictionary.DataManager.DBDataSource;              
              childBean.FieldDictionary.DataManager.NewRow = true;

            }
            childBean.FieldDictionary.DataManager.NewRow = true;
            // Fields tied to a header property start with the header's current value.
            var hardLinkedFields = childBean.FieldDictionary.GetFieldInformations.Where(p => !string.IsNullOrEmpty(p.RelatedHeaderPropertyName));
            var baseUDO = BaseUdo as UDOBean;
            foreach (FieldInformation fieldInformation in hardLinkedFields)
            {
              childBean.FieldDictionary[fieldInformation.DatabasePropertyName].Value = baseUDO.FieldDictionary[fieldInformation.RelatedHeaderPropertyName].Value;
            }
            childBean._UDFItems = new UDFItems2(childBean.FieldDictionary);
          }
        }
        catch
        {
          // Rolls back the append and recomputes CurrentValue from the remaining count before
          // rethrowing.
          Childs.Remove(newChild as IUDOChildBean);
          CurrentValue = Count - 1;
          throw;
        }

        // The line number is assigned only after setup has succeeded.
        childBean.U_LineNum = GetNextLineNum();
        childBean.NeedUpdate = true;
        childBean.RaiseEvents = true;
        if (BaseUdo == null || ((UDOBean)_baseUdo).NewMechanism == false)
        {
          
          // Under the old mechanism each master UDF item is cloned with its DefaultValue in both
          // value slots, so the row starts at defaults.
          foreach (string key in ((UDFItems)_UDFItems).Items.Keys)
          {
            var item = (UDFItem)_UDFItems.Item(key);
            UDFItem newItem = new UDFItem(key, item.DefaultValue, item.DefaultValue, item.GetValueType(), item.Description, item.HasValidValues, item.time);
            (childBean._UDFItems as UDFItems).Items.Add(key, newItem);
          }
        }

        // Internal = false marks a caller-initiated add; InternalAdd sets it to true.
        UdoEventArguments args = new UdoEventArguments() { Added = true, Internal = false, RowNumber = CurrentValue };
        childBean.Added(args);

        // - fire event only for master beans
        if (rowAddedHandler != null)
          rowAddedHandler(args, this);


        // Returns 1 on the master path.
        return 1;
      }

      return masterBean.Add();
    }

    /// <summary>
    /// Mirrors Add, but assigns no U_LineNum, does not copy the handler flag, and flags the event
    /// as internal.
    /// </summary>
    public int InternalAdd()
    {
      if (MasterChild)
      {
        Type type = GetType();
        object newChild = type.GetConstructor(new Type[] { type }).Invoke(new object[] { this });
        Childs.Add(newChild as IUDOChildBean);
        FieldInfo pos = type.GetField("CurrentPos");

        CurrentValue = Count - 1;
        pos.SetValue(newChild, CurrentValue);
        ChildBeans childBean = (ChildBeans)newChild;
        try
        {
          if (((UDOBean)BaseUdo).NewMechanism)
          {
            childBean.FieldDictionary = new FieldDictionary();
            childBean.FieldDictionary.InitFields(this.FieldDictionary.GetFieldInformations);
            if (!((UDOBean)BaseUdo).DIMode)
            {
              childBean.FieldDictionary.DataManager = new ExchangeUIDataManager(FieldDictionary.DataManager.DBDataSourceName);
              childBean.FieldDictionary.DataManager.DBDataSource = FieldDictionary.DataManager.DBDataSource;
              ((ExchangeUIDataManager)childBean.FieldDictionary.DataManager).XmlManager = ((ExchangeUIDataManager)FieldDictionary.DataManager).XmlManager;
              // Outside DI mode, the new row shares the master's XmlManager and is tied to its own
              // row position.
              childBean.FieldDictionary.DataManager.RowIndex = CurrentValue;
              childBean.FieldDictionary.DataManager.NewRow = true;
            }
            childBean.FieldDictionary.DataManager.NewRow = true;
            var hardLinkedFields = childBean.FieldDictionary.GetFieldInformations.Where(p => !string.IsNullOrEmpty(p.RelatedHeaderPropertyName));
            var baseUDO = BaseUdo as UDOBean;
            foreach (FieldInformation fieldInformation in hardLinkedFields)
            {
              childBean.FieldDictionary[fieldInformation.DatabasePropertyName].Value = baseUDO.FieldDictionary[fieldInformation.RelatedHeaderPropertyName].Value;
            }
            childBean._UDFItems = new UDFItems2(childBean.FieldDictionary);
          }
        }
        catch
        {
          Childs.Remove(newChild as IUDOChildBean);
          CurrentValue = Count - 1;
          throw;
        }
        childBean.NeedUpdate = true;
        childBean.RaiseEvents = true;
        if (BaseUdo == null || ((UDOBean)_baseUdo).NewMechanism == false)
        {
          foreach (string key in ((UDFItems)_UDFItems).Items.Keys)
          {
            var item = (UDFItem)_UDFItems.Item(key);
            UDFItem newItem = new UDFItem(key, item.DefaultValue, item.DefaultValue, item.GetValueType(), item.Description, item.HasValidValues, item.time);
            (childBean._UDFItems as UDFItems).Items.Add(key, newItem);
          }
        }

        UdoEventArguments args = new UdoEventArguments() { Added = true, Internal = true, RowNumber = CurrentValue };
        childBean.Added(args);

        // - fire event only for master beans
        if (rowAddedHandler != null)
          rowAddedHandler(args, this);


        return 1;
      }

      // Non-master rows forward the call to the master.
      return masterBean.InternalAdd();
    }
  }
}
