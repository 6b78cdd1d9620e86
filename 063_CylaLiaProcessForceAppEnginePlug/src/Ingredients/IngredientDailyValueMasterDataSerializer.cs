/*
 * Converts ingredient daily value master data records to their model objects and back. ToModel
 * copies header fields and filled child rows into a fresh model. Update, FillNew and
 * FillNewExtended write the model onto the record, setting only fields that are non-null, so
 * fields the model leaves out keep their current record values. Child rows go through the shared
 * child bean: unwanted rows are deleted from the highest position down, then each model row is
 * either written onto an existing row found by U_LineNum or appended at the end, with the cursor
 * moved onto that row before its fields are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    public class IngredientDailyValueMasterDataSerializer : ProcessForceUdoBeanSerializer<IngredientDailyValueMasterData, IIngredientDailyValueMasterData>
    {
        /// <summary>
        /// Builds a new model from the record, copying every header field and then one model row
        /// per filled child row.
        /// </summary>
        public override IngredientDailyValueMasterData ToModel(IIngredientDailyValueMasterData udo)
        {
            var model = new IngredientDailyValueMasterData();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_Code = udo.U_Code;
            model.U_Name = udo.U_Name;
            model.U_Remarks = udo.U_Remarks;
            UDFsToModel(udo, model);
            model.Ingredients = new List<IngredientDailyValueIngredients>();
            // Rows that IsRowFilled reports as empty are skipped, so an empty trailing row never
            // becomes a blank ingredient. U_LineNum is copied so that Update can later match model
            // rows back to record rows.
            udo.Ingredients.Where(udoIngredients => ((IAdvancedUDOChildBean)udoIngredients).IsRowFilled()).ToList()
              .ForEach(udoIngredients =>
                       {
                           var i = new IngredientDailyValueIngredients();
                           model.Ingredients.Add(i);
                           i.Object = udoIngredients.Object;
                           i.LogInst = udoIngredients.LogInst;
                           i.U_IdgCode = udoIngredients.U_IdgCode;
                           i.U_DailyValue = udoIngredients.U_DailyValue;
                           i.U_Uom = udoIngredients.U_Uom;
                           i.U_Remarks = udoIngredients.U_Remarks;
                           i.U_LineNum = udoIngredients.U_LineNum;
                           UDFsToModel(udoIngredients, i);
                       });
            return model;
        }

        /// <summary>
        /// Applies a model to an existing record. Child rows are matched on U_LineNum: matched rows
        /// are updated, rows with line number 0 are appended, and record rows that no model row
        /// names are deleted.
        /// </summary>
        public override IIngredientDailyValueMasterData Update(IIngredientDailyValueMasterData udo, IngredientDailyValueMasterData model)
        {
            // A null model value means "not supplied", so a partial model changes only the fields
            // it carries.
            if (model.U_PFVersion != null) udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null) udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_Code != null) udo.U_Code = model.U_Code;
            if (model.U_Name != null) udo.U_Name = model.U_Name;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            UDFsToUdo(udo, model, true);
            // Replacing a null list with an empty one matters below: with no model rows, no record
            // row finds a match, so every existing child row is deleted.
            if (model.Ingredients == null) model.Ingredients = new List<IngredientDailyValueIngredients>();
            var ingredientsMasterBean = ((IAdvancedUDOChildBean)udo.Ingredients).IMasterBean.Childs;
            // A record row is deleted when no model row has its U_LineNum or when it is unfilled.
            // Positions are deleted in descending order so that each deletion leaves the positions
            // of rows still waiting to be deleted unchanged; for rows at 1 and 3, deleting 3 first
            // keeps row 1 where it was.
            foreach (var position in ingredientsMasterBean
                                      .Where(childBean =>
                                                 !model.Ingredients.Any(ingredients => childBean.U_LineNum == ingredients.U_LineNum)
                                                 || !((IAdvancedUDOChildBean)childBean).IsRowFilled())
                                      .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                                      .OrderByDescending(i => i))
                ((IUDOChildBean)udo.Ingredients).DelRowAtPos(position);
            model.Ingredients.ForEach(ingredients =>
                                      {
                                          IIngredientDailyValueIngredients udo_Ingredients;
                                          // Line number 0 marks a new row. The cursor goes to the
                                          // last row. If that row is already filled, a row is
                                          // added and selected; if not, the empty trailing row is
                                          // reused. For example, with three filled rows, a fourth
                                          // is added and the cursor moves to index 3.
                                          if (ingredients.U_LineNum == 0)
                                          {
                                              ((IUDOChildBean)udo.Ingredients).SetCurrentLine(((IUDOChildBean)udo.Ingredients).Count - 1);
                                              if (((IAdvancedUDOChildBean)udo.Ingredients).IsRowFilled())
                                              {
                                                  ((IUDOChildBean)udo.Ingredients).Add();
                                                  ((IUDOChildBean)udo.Ingredients).SetCurrentLine(((IUDOChildBean)udo.Ingredients).Count - 1);
                                              }

                                              // Fields are written through udo.Ingredients, which
                                              // at this point is the row the cursor was just moved
                                              // to.
                                              udo_Ingredients = udo.Ingredients;
                                          }
                                          else
                                          {
                                              // A nonzero line number must match a record row that
                                              // survived the deletion step; otherwise
                                              // NotFoundException reports the property name and
                                              // the line number.
                                              udo_Ingredients = ingredientsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == ingredients.U_LineNum) as IIngredientDailyValueIngredients;
                                          if (udo_Ingredients == null)
                                              throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Ingredients.IIngredientDailyValueIngredients.U_LineNum", $"{ingredients.U_LineNum }");
                                      }

                                          if (ingredients.U_IdgCode != null) udo_Ingredients.U_IdgCode = ingredients.U_IdgCode;
                                          // The model holds a nullable daily value, which is
                                          // unwrapped only after the null check.
                                          if (ingredients.U_DailyValue != null) udo_Ingredients.U_DailyValue = ingredients.U_DailyValue.Value;
                                          if (ingredients.U_Uom != null) udo_Ingredients.U_Uom = ingredients.U_Uom;
                                          if (ingredients.U_Remarks != null) udo_Ingredients.U_Remarks = ingredients.U_Remarks;

                                          UDFsToUdo(udo_Ingredients, ingredients, true);
                                      });
            return udo;
        }

        /// <summary>
        /// Fills a new record from a model. Unlike Update, U_LineNum plays no part here: every
        /// model row is appended.
        /// </summary>
        public override IIngredientDailyValueMasterData FillNew(IIngredientDailyValueMasterData udo, IngredientDailyValueMasterData model)
        {
            if (model.U_PFVersion != null) udo.U_PFVersion = model.U_PFVersion;

            if (model.U_PFDBVersion != null) udo.U_PFDBVersion = model.U_PFDBVersion;

            if (model.U_Code != null) udo.U_Code = model.U_Code;

            if (model.U_Name != null) udo.U_Name = model.U_Name;

            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            if (model.Ingredients == null) model.Ingredients = new List<IngredientDailyValueIngredients>();

            var ingredientsMasterBean = ((IAdvancedUDOChildBean)udo.Ingredients).IMasterBean.Childs;
            // WithDefauls must have a value at this point. When it is false, every existing child
            // row is deleted, highest position first; when true, those rows are kept and the model
            // rows are added after them.
            if (!model.WithDefauls.Value)
                foreach (var position in ingredientsMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    ((IUDOChildBean)udo.Ingredients).DelRowAtPos(position);
            // Each model row is appended with the same cursor steps as new rows in Update: reuse
            // the last row if it is unfilled, otherwise add a row and move onto it.
            model.Ingredients.ForEach(ingredients =>
                                      {
                                          ((IUDOChildBean)udo.Ingredients).SetCurrentLine(((IUDOChildBean)udo.Ingredients).Count - 1);
                                          if (((IAdvancedUDOChildBean)udo.Ingredients).IsRowFilled())
                                          {
                                              ((IUDOChildBean)udo.Ingredients).Add();
                                              ((IUDOChildBean)udo.Ingredients).SetCurrentLine(((IUDOChildBean)udo.Ingredients).Count - 1);
                                          }

                                          if (ingredients.U_IdgCode != null) udo.Ingredients.U_IdgCode = ingredients.U_IdgCode;

                                          if (ingredients.U_DailyValue != null) udo.Ingredients.U_DailyValue = ingredients.U_DailyValue.Value;

                                          if (ingredients.U_Uom != null) udo.Ingredients.U_Uom = ingredients.U_Uom;

                                          if (ingredients.U_Remarks != null) udo.Ingredients.U_Remarks = ingredients.U_Remarks;

                                          UDFsToUdo(udo.Ingredients, ingredients, true);
                                      });

            return udo;
        }

        /// <summary>
        /// Does what FillNew does, and also writes the key and system fields (Code, Name, DocEntry,
        /// Object, LogInst, UserSign) through the indexer with no null check. On child rows it sets
        /// Object, LogInst and U_LineNum the same way, so the model's line numbers are carried onto
        /// the new record.
        /// </summary>
        protected override IIngredientDailyValueMasterData FillNewExtended(IIngredientDailyValueMasterData udo, IngredientDailyValueMasterData model)
        {
            //CODE
            udo["Code"] = model.Code;

            //NAME
            udo["Name"] = model.Name;

            //DOCENTRY
            udo["DocEntry"] = model.DocEntry;

            //OBJECT
            udo["Object"] = model.Object;

            //LOGINST
            udo["LogInst"] = model.LogInst;

            //USERSIGN
            udo["UserSign"] = model.UserSign;

            //U_PFVERSION
            //U_PFDBVERSION
            //U_CODE
            //U_NAME
            //U_REMARKS
            if (model.U_PFVersion != null) udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null) udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_Code != null) udo.U_Code = model.U_Code;
            if (model.U_Name != null) udo.U_Name = model.U_Name;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            UDFsToUdo(udo, model, true);
            if (model.Ingredients == null) model.Ingredients = new List<IngredientDailyValueIngredients>();

            // Row deletion and appending follow FillNew exactly, so the WithDefauls rule there
            // applies here as well.
            var ingredientsMasterBean = ((IAdvancedUDOChildBean)udo.Ingredients).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var position in ingredientsMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    ((IUDOChildBean)udo.Ingredients).DelRowAtPos(position);
            model.Ingredients.ForEach(ingredients =>
                                      {
                                          ((IUDOChildBean)udo.Ingredients).SetCurrentLine(((IUDOChildBean)udo.Ingredients).Count - 1);
                                          if (((IAdvancedUDOChildBean)udo.Ingredients).IsRowFilled())
                                          {
                                              ((IUDOChildBean)udo.Ingredients).Add();
                                              ((IUDOChildBean)udo.Ingredients).SetCurrentLine(((IUDOChildBean)udo.Ingredients).Count - 1);
                                          }

                                          ((IUDOChildBean)udo.Ingredients)["Object"] = ingredients.Object;
                                          ((IUDOChildBean)udo.Ingredients)["LogInst"] = ingredients.LogInst;
                                          ((IUDOChildBean)udo.Ingredients)["U_LineNum"] = ingredients.U_LineNum;
                                          // These row fields keep the null checks, unlike the
                                          // three indexer writes just above, which are applied
                                          // even when their values are null.
                                          if (ingredients.U_IdgCode != null) udo.Ingredients.U_IdgCode = ingredients.U_IdgCode;
                                          if (ingredients.U_DailyValue != null) udo.Ingredients.U_DailyValue = ingredients.U_DailyValue.Value;
                                          if (ingredients.U_Uom != null) udo.Ingredients.U_Uom = ingredients.U_Uom;
                                          if (ingredients.U_Remarks != null) udo.Ingredients.U_Remarks = ingredients.U_Remarks;
                                          UDFsToUdo(udo.Ingredients, ingredients, true);
                                      });

            return udo;
        }
    }
}
