/*
 * Represents one attribute row of a serialization template. Most properties read and write a named
 * entry in the inherited FieldDictionary, but U_UseSQLQuery and U_SQLQuery are kept in private
 * fields. U_DataType and DS_AttributeName have no setter; they query BaseQueries with Token and
 * U_AttributeCode on every read. When the row is built with the (master, baseUdo) constructor, it
 * subscribes to BeforeDeleteRow, so deleting a filled row raises AttributesDeleted on the owning
 * template. IsRowFilled treats a row as filled only by its attribute code.
 */
using static CylaLia.Serialization.Queries.Query;
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Database;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.Serialization.Objects.SerializationTemplate
{
  class SerializationTemplateAttribute : ChildBeans, ISerializationTemplateAttribute
  {
    #region *** Code ***
    public string U_DisplayInWMS
    {
      get
      {
        return FieldDictionary["U_DisplayInWMS"].Value;
      }
      set
      {
        FieldDictionary["U_DisplayInWMS"].Value = value;
      }
    }

    public string U_CommonWMS
    {
      get
      {
        return FieldDictionary["U_CommonWMS"].Value;
      }
      set
      {
        FieldDictionary["U_CommonWMS"].Value = value;
      }
    }


    public string U_MandatoryScanWMS
    {
      get
      {
        return FieldDictionary["U_MandatoryScanWMS"].Value;
      }
      set
      {
        FieldDictionary["U_MandatoryScanWMS"].Value = value;
      }
    }

    public string U_DescriptionWMS
    {
      get
      {
        return FieldDictionary["U_DescriptionWMS"].Value;
      }
      set
      {
        FieldDictionary["U_DescriptionWMS"].Value = value;
      }
    }
    #endregion

    /// <summary>
    /// These back U_UseSQLQuery and U_SQLQuery. Their values stay on this object and never pass
    /// through FieldDictionary, unlike the other properties.
    /// </summary>
    private string _useSQLQuery;
    private string _sqlQuery;

    public SerializationTemplateAttribute()
    {
    }

    public SerializationTemplateAttribute(ChildBeans childBeans)
      : base(childBeans)
    {
    }

    /// <summary>
    /// Only this constructor attaches SetRowsDeletedOnMaster. Instances built through the other two
    /// constructors leave BeforeDeleteRow without this handler, so deleting their rows never sets
    /// AttributesDeleted.
    /// </summary>
    public SerializationTemplateAttribute(bool master, UDOBean baseUdo)
      : base(master, baseUdo)
    {
      BeforeDeleteRow += SetRowsDeletedOnMaster;
    }

    /// <summary>
    /// Runs before a row is deleted and never cancels it. When the row reports itself filled, the
    /// handler casts BaseUdo to ISerializationTemplate and sets AttributesDeleted, so the master
    /// knows a real attribute was removed. Deleting a blank row leaves the flag unchanged.
    /// </summary>
    public void SetRowsDeletedOnMaster(int rowNum, ChildBeans sender, out bool cancel)
    {
      cancel = false;
      if (sender.IsRowFilled())
      {
        ((ISerializationTemplate)BaseUdo).AttributesDeleted = true;
      }
    }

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

    /// <summary>
    /// The int properties assign FieldDictionary's Value straight to int. Their getters therefore
    /// depend on that Value converting to int.
    /// </summary>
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

    public int U_Position
    {
      get
      {
        return FieldDictionary["U_Position"].Value;
      }
      set
      {
        FieldDictionary["U_Position"].Value = value;
      }
    }

    public string U_SNField
    {
      get
      {
        return FieldDictionary["U_SNField"].Value;
      }
      set
      {
        FieldDictionary["U_SNField"].Value = value;
      }
    }

    public string U_DbField
    {
      get
      {
        return FieldDictionary["U_DbField"].Value;
      }
      set
      {
        FieldDictionary["U_DbField"].Value = value;
      }
    }

    public string U_AttributeCode
    {
      get
      {
        return FieldDictionary["U_AttributeCode"].Value;
      }
      set
      {
        FieldDictionary["U_AttributeCode"].Value = value;
      }
    }

    /// <summary>
    /// This property has no setter, and each read runs a database query. A null, empty or
    /// whitespace-only attribute code returns null without querying.
    /// </summary>
    public string U_DataType
    {
      get
      {
        if (string.IsNullOrWhiteSpace(U_AttributeCode))
        {
          return null;
        }
        CTRecordset rs = CylaLia.Serialization.Queries.Query.BaseQueries.GetAttributeDataType(Token, U_AttributeCode);
        // The query must return exactly one record. For example, zero matches (an unknown code)
        // and two matches (a duplicate code) both throw here.
        if (rs.RecordCount != 1)
        {
          throw new Exception("Type for attribute not found");
        }
        // The attribute's data type is read from the Type column of that single record.
        string strType = rs.Fields.Item("Type").Value;

        return strType;
      }
    }

    public int U_Length
    {
      get
      {
        return FieldDictionary["U_Length"].Value;
      }
      set
      {
        FieldDictionary["U_Length"].Value = value;
      }
    }

    public string U_GS1Dsc
    {
      get
      {
        return FieldDictionary["U_GS1Dsc"].Value;
      }
      set
      {
        FieldDictionary["U_GS1Dsc"].Value = value;
      }
    }

    public string U_DataSource
    {
      get
      {
        return FieldDictionary["U_DataSource"].Value;
      }
      set
      {
        FieldDictionary["U_DataSource"].Value = value;
      }
    }

    public string U_SourceField
    {
      get
      {
        return FieldDictionary["U_SourceField"].Value;
      }
      set
      {
        FieldDictionary["U_SourceField"].Value = value;
      }
    }

    public string U_Direction
    {
      get
      {
        return FieldDictionary["U_Direction"].Value;
      }
      set
      {
        FieldDictionary["U_Direction"].Value = value;
      }
    }

    public int U_TrimFrom
    {
      get
      {
        return FieldDictionary["U_TrimFrom"].Value;
      }
      set
      {
        FieldDictionary["U_TrimFrom"].Value = value;
      }
    }

    public int U_TrimTo
    {
      get
      {
        return FieldDictionary["U_TrimTo"].Value;
      }
      set
      {
        FieldDictionary["U_TrimTo"].Value = value;
      }
    }

    public string U_ClusteringID
    {
      get
      {
        return FieldDictionary["U_ClusteringID"].Value;
      }
      set
      {
        FieldDictionary["U_ClusteringID"].Value = value;
      }
    }

    public string U_MGRPO
    {
      get
      {
        return FieldDictionary["U_MGRPO"].Value;
      }
      set
      {
        FieldDictionary["U_MGRPO"].Value = value;
      }
    }

    public string U_MGRMOR
    {
      get
      {
        return FieldDictionary["U_MGRMOR"].Value;
      }
      set
      {
        FieldDictionary["U_MGRMOR"].Value = value;
      }
    }

    public string U_DefaultValue
    {
      get
      {
        return FieldDictionary["U_DefaultValue"].Value;
      }
      set
      {
        FieldDictionary["U_DefaultValue"].Value = value;
      }
    }

    public string U_UseSQLQuery
    {
      get
      {
        return _useSQLQuery;
      }
      set
      {
        _useSQLQuery = value;
      }
    }

    public string U_SQLQuery
    {
      get
      {
        return _sqlQuery;
      }
      set
      {
        _sqlQuery = value;
      }
    }

    public int U_UNPSequence
    {
      get
      {
        return FieldDictionary["U_UNPSequence"].Value;
      }
      set
      {
        FieldDictionary["U_UNPSequence"].Value = value;
      }
    }

    #region IEnumerable Members

    /// <summary>
    /// Iterates the row collection through ChildBeansEnum, typed as
    /// ISerializationTemplateAttribute. The non-generic GetEnumerator below delegates here, so both
    /// return the same sequence.
    /// </summary>
    public IEnumerator<ISerializationTemplateAttribute> GetEnumerator()
    {
      return new ChildBeansEnum<ISerializationTemplateAttribute>(this);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #endregion

    /// <summary>
    /// Only U_AttributeCode decides whether the row is filled, so a row with other fields set but
    /// no code counts as empty. This check uses IsNullOrEmpty, so a whitespace-only code counts as
    /// filled here, while U_DataType returns null for the same code.
    /// </summary>
    public override bool IsRowFilled()
    {
      if (!String.IsNullOrEmpty(U_AttributeCode))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Unlike U_DataType, this tolerates no match and returns an empty string when the query yields
    /// no records. Otherwise it returns the Name field of the recordset's current record. It
    /// queries without checking U_AttributeCode first.
    /// </summary>
    public string DS_AttributeName
    {
      get
      {
        CTRecordset rs = CylaLia.Serialization.Queries.Query.BaseQueries.GetAttributeName(Token, U_AttributeCode);
        if (rs.RecordCount > 0)
          return (string)rs.Fields.Item("Name").Value;
        else
          return "";
      }
    }

  }
}
