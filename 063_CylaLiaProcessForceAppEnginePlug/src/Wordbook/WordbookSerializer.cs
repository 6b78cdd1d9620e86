/*
 * Maps wordbook entries between the plugin's model and the ProcessForce bean. ToModel copies the
 * system columns (Code, Name, DocEntry, Object, LogInst, UserSign) and the eight U_ text columns
 * into a new model, then adds user-defined fields through the base class. The write paths share a
 * null-skipping rule for text columns but differ in two points. Update skips a null U_WordCode,
 * while both fill methods always assign it. Only FillNewExtended copies the system columns, and it
 * does so through the bean's string indexer.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Wordbook;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Wordbook
{
  using API = CylaLia.ProcessForce.API.Documents.Wordbook;

  public class WordbookSerializer : ProcessForceUdoBeanSerializer<Models.Models.Wordbook.Wordbook, API.IWordbook>
  {
    public override Models.Models.Wordbook.Wordbook ToModel(API.IWordbook udo)
    {
      // Every column is copied as-is, with no casts or checks.
      var result = new Models.Models.Wordbook.Wordbook()
      {
        Code = udo.Code,
        Name = udo.Name,
        DocEntry = udo.DocEntry,
        Object = udo.Object,
        LogInst = udo.LogInst,
        UserSign = udo.UserSign,
        U_WordCode = udo.U_WordCode,
        U_WordName = udo.U_WordName,
        U_WordRemarks = udo.U_WordRemarks,
        U_ItemProp = udo.U_ItemProp,
        U_TestProp = udo.U_TestProp,
        U_RscProp = udo.U_RscProp,
        U_OperProp = udo.U_OperProp,
        U_OperIoProp = udo.U_OperIoProp,
      };
      // User-defined fields are added to the same result after the named columns.
      UDFsToModel(udo, result);
      return result;
    }

    /// <summary>
    /// Every text field is written only when the model carries a non-null value, so a null
    /// leaves the stored value unchanged.
    /// </summary>
    public override API.IWordbook Update(API.IWordbook udo, Models.Models.Wordbook.Wordbook model)
    {
      if (model.U_WordCode != null)
      {
        udo.U_WordCode = model.U_WordCode;
      }
      if (model.U_WordName != null)
      {
        udo.U_WordName = model.U_WordName;
      }
      if (model.U_WordRemarks != null)
      {
        udo.U_WordRemarks = model.U_WordRemarks;
      }
      if (model.U_ItemProp != null)
      {
        udo.U_ItemProp = model.U_ItemProp;
      }
      if (model.U_TestProp != null)
      {
        udo.U_TestProp = model.U_TestProp;
      }
      if (model.U_RscProp != null)
      {
        udo.U_RscProp = model.U_RscProp;
      }
      if (model.U_OperProp != null)
      {
        udo.U_OperProp = model.U_OperProp;
      }
      if (model.U_OperIoProp != null)
      {
        udo.U_OperIoProp = model.U_OperIoProp;
      }

      UDFsToUdo(udo, model, true);
      return udo;
    }

    public override API.IWordbook FillNew(API.IWordbook udo, Models.Models.Wordbook.Wordbook model)
    {
      // Unlike in Update, U_WordCode is assigned with no null check, so a model without a word
      // code writes null into the new bean.
      udo.U_WordCode = model.U_WordCode;
      if (model.U_WordName != null)
      {
        udo.U_WordName = model.U_WordName;
      }
      if (model.U_WordRemarks != null)
      {
        udo.U_WordRemarks = model.U_WordRemarks;
      }
      if (model.U_ItemProp != null)
      {
        udo.U_ItemProp = model.U_ItemProp;
      }
      if (model.U_TestProp != null)
      {
        udo.U_TestProp = model.U_TestProp;
      }
      if (model.U_RscProp != null)
      {
        udo.U_RscProp = model.U_RscProp;
      }
      if (model.U_OperProp != null)
      {
        udo.U_OperProp = model.U_OperProp;
      }
      if (model.U_OperIoProp != null)
      {
        udo.U_OperIoProp = model.U_OperIoProp;
      }

      UDFsToUdo(udo, model, true);
      return udo;
    }

    protected override API.IWordbook FillNewExtended(API.IWordbook udo, Models.Models.Wordbook.Wordbook model)
    {
      // System columns are set by column name through the string indexer, before the typed columns
      // and without null checks. Each one takes the model's value as it stands, even when that
      // value is null or zero.
      udo["Code"] = model.Code;
      udo["Name"] = model.Name;
      udo["DocEntry"] = model.DocEntry;
      udo["Object"] = model.Object;
      udo["LogInst"] = model.LogInst;
      udo["UserSign"] = model.UserSign;

      // From here the steps match FillNew exactly, including the unconditional U_WordCode
      // assignment.
      udo.U_WordCode = model.U_WordCode;
      if (model.U_WordName != null)
      {
        udo.U_WordName = model.U_WordName;
      }
      if (model.U_WordRemarks != null)
      {
        udo.U_WordRemarks = model.U_WordRemarks;
      }
      if (model.U_ItemProp != null)
      {
        udo.U_ItemProp = model.U_ItemProp;
      }
      if (model.U_TestProp != null)
      {
        udo.U_TestProp = model.U_TestProp;
      }
      if (model.U_RscProp != null)
      {
        udo.U_RscProp = model.U_RscProp;
      }
      if (model.U_OperProp != null)
      {
        udo.U_OperProp = model.U_OperProp;
      }
      if (model.U_OperIoProp != null)
      {
        udo.U_OperIoProp = model.U_OperIoProp;
      }

      // User-defined fields go last here, as they do in Update and FillNew.
      UDFsToUdo(udo, model, true);
      return udo;
    }
  }
}
