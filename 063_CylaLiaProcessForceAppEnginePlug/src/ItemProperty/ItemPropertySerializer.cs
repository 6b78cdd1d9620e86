/*
 * Converts item property documents between the ProcessForce object, exposed through IItemProperty
 * with a child collection of word rows, and the plugin's ItemProperty model. ToModel copies the
 * header fields, the user-defined fields and every filled word row into a fresh model. Update,
 * FillNew and FillNewExtended go the other way: they write the header fields and then reconcile
 * the word rows. The Words bean works as a cursor, positioned with SetCurrentLine before each row
 * is written. Update matches rows by U_LineNum, while the two fill methods only append rows, after
 * optionally clearing the existing ones.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemProperty;
using CylaLia.ProcessForce.API.Documents.ItemProperty;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemProperty
{
    public class ItemPropertySerializer : ProcessForceUdoBeanSerializer<Models.Models.ItemProperty.ItemProperty, IItemProperty>
    {
        /// <summary>
        /// Builds a new model from the document. Header values are copied as they are, nulls
        /// included, and the user-defined fields follow through the base class helper.
        /// </summary>
        public override Models.Models.ItemProperty.ItemProperty ToModel(IItemProperty udo)
        {
            Models.Models.ItemProperty.ItemProperty model = new Models.Models.ItemProperty.ItemProperty();

            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_PrpCode = udo.U_PrpCode;
            model.U_PrpName = udo.U_PrpName;
            model.U_PrpDesc = udo.U_PrpDesc;
            model.U_UoM = udo.U_UoM;
            model.U_GrpCode = udo.U_GrpCode;
            model.U_SubGrpLineNo = udo.U_SubGrpLineNo;
            model.U_IsQcTesting = udo.U_IsQcTesting;
            model.U_ProdOrders = udo.U_ProdOrders;
            model.U_ShipDoc = udo.U_ShipDoc;
            model.U_PickLists = udo.U_PickLists;
            model.U_MSDS = udo.U_MSDS;
            model.U_PurOrders = udo.U_PurOrders;
            model.U_Returns = udo.U_Returns;
            model.U_Other = udo.U_Other;
            UDFsToModel(udo, model);

            model.Words = new List<ItemPropertyWords>();
            // Only rows for which IsRowFilled is true are copied, so an empty row in the
            // collection, such as a blank last line, produces no model entry. Each copied row
            // keeps its U_LineNum, which Update later uses to match it back to the document.
            udo.Words.Where(udoWords => (udoWords as IAdvancedUDOChildBean).IsRowFilled()).ToList()
                .ForEach(udoWords =>
                {
                    var itemPropertyWords = new Models.Models.ItemProperty.ItemPropertyWords();
                    model.Words.Add(itemPropertyWords);
                    itemPropertyWords.U_WordCode = udoWords.U_WordCode;
                    itemPropertyWords.U_LineNum = udoWords.U_LineNum;
                    UDFsToModel(udoWords, itemPropertyWords);
                });

            return model;
        }

        /// <summary>
        /// Fills the IItemProperty with data provided in ItemProperty model parameter.
        /// </summary>
        public override IItemProperty Update(IItemProperty udo, Models.Models.ItemProperty.ItemProperty model)
        {
            // Every field is written only when the model supplies it.
            if (model.U_PrpCode != null)
                udo.U_PrpCode = model.U_PrpCode;
            if (model.U_PrpName != null)
                udo.U_PrpName = model.U_PrpName;
            if (model.U_PrpDesc != null)
                udo.U_PrpDesc = model.U_PrpDesc;
            if (model.U_UoM != null)
                udo.U_UoM = model.U_UoM;
            if (model.U_GrpCode != null)
                udo.U_GrpCode = model.U_GrpCode;
            // U_SubGrpLineNo is nullable in the model, so it is unwrapped and written only when a
            // value is present.
            if (model.U_SubGrpLineNo.HasValue)
                udo.U_SubGrpLineNo = model.U_SubGrpLineNo.Value;
            if (model.U_IsQcTesting != null)
                udo.U_IsQcTesting = model.U_IsQcTesting;
            if (model.U_ProdOrders != null)
                udo.U_ProdOrders = model.U_ProdOrders;
            if (model.U_ShipDoc != null)
                udo.U_ShipDoc = model.U_ShipDoc;
            if (model.U_PickLists != null)
                udo.U_PickLists = model.U_PickLists;
            if (model.U_MSDS != null)
                udo.U_MSDS = model.U_MSDS;
            if (model.U_PurOrders != null)
                udo.U_PurOrders = model.U_PurOrders;
            if (model.U_Returns != null)
                udo.U_Returns = model.U_Returns;
            if (model.U_Other != null)
                udo.U_Other = model.U_Other;
            UDFsToUdo(udo, model);

            // A null Words list is replaced by an empty one on the caller's model. In Update this
            // means every existing row is then deleted by the step below, because no row can match
            // an empty list.
            if (model.Words == null)
                model.Words = new List<ItemPropertyWords>();

            // The rows listed through IMasterBean.Childs are searched twice by U_LineNum: once by
            // the deletion step and once by the update branch below.
            var wordsMasterBean = (udo.Words as IAdvancedUDOChildBean).IMasterBean.Childs;
            wordsMasterBean
                    .Where((childBean) => !model.Words.Any(words => (childBean as IItemPropertyWords).U_LineNum == words.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i)
                    .ToList()
                    .ForEach(i =>
                    {
                        udo.Words.DelRowAtPos(i);
                    });

            model.Words.ForEach(words =>
            {
                // A U_LineNum of 0 marks a word to add. Any other value must name an existing row,
                // or a NotFoundException carrying that number is thrown, which stops the loop
                // after earlier words have already been written.
                IItemPropertyWords udoWords = null;
                //Adding logic
                if (words.U_LineNum == 0)
                {
                    //add new row
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                    // The cursor sits on the last row. An unfilled last row is reused; otherwise a
                    // new row is added and selected. Example: with 2 filled rows the cursor goes
                    // to position 1, Add makes 3 rows, and the cursor moves to position 2.
                    if ((udo.Words as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Words.Add();
                        udo.Words.SetCurrentLine(udo.Words.Count - 1);
                    }
                    // The Words bean itself is written, so the values land in whichever row the
                    // cursor now points to.
                    udoWords = udo.Words;
                }
                else
                {
                    //Update logic
                    udoWords = (IItemPropertyWords)wordsMasterBean
                        .FirstOrDefault((childBean) => ((IItemPropertyWords)childBean).U_LineNum == words.U_LineNum);
                    //Unable to find a row with the U_LineNum
                    if (udoWords == null)
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.ItemProperty.IItemPropertyWords.U_LineNum", string.Format("{0}", words.U_LineNum));
                }

                // A null U_WordCode leaves the row's code as it was.
                if (words.U_WordCode != null)
                    udoWords.U_WordCode = words.U_WordCode;
                UDFsToUdo(udoWords, words);
            });
            return udo;
        }

        /// <summary>
        /// Fills the IItemProperty with data provided in ItemProperty model parameter.
        /// </summary>
        public override IItemProperty FillNew(IItemProperty udo, Models.Models.ItemProperty.ItemProperty model)
        {
            // U_PrpCode is written even when it is null, unlike every other header field here,
            // which is skipped on null.
            udo.U_PrpCode = model.U_PrpCode;
            if (model.U_PrpName != null)
                udo.U_PrpName = model.U_PrpName;
            if (model.U_PrpDesc != null)
                udo.U_PrpDesc = model.U_PrpDesc;
            if (model.U_UoM != null)
                udo.U_UoM = model.U_UoM;
            if (model.U_GrpCode != null)
                udo.U_GrpCode = model.U_GrpCode;
            if (model.U_SubGrpLineNo.HasValue)
                udo.U_SubGrpLineNo = model.U_SubGrpLineNo.Value;
            if (model.U_IsQcTesting != null)
                udo.U_IsQcTesting = model.U_IsQcTesting;
            if (model.U_ProdOrders != null)
                udo.U_ProdOrders = model.U_ProdOrders;
            if (model.U_ShipDoc != null)
                udo.U_ShipDoc = model.U_ShipDoc;
            if (model.U_PickLists != null)
                udo.U_PickLists = model.U_PickLists;
            if (model.U_MSDS != null)
                udo.U_MSDS = model.U_MSDS;
            if (model.U_PurOrders != null)
                udo.U_PurOrders = model.U_PurOrders;
            if (model.U_Returns != null)
                udo.U_Returns = model.U_Returns;
            if (model.U_Other != null)
                udo.U_Other = model.U_Other;
            UDFsToUdo(udo, model);

            if (model.Words == null)
                model.Words = new List<ItemPropertyWords>();

            var wordsMasterBean = (udo.Words as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A missing WithDefauls counts as false. When it is false,
            // every existing row is cleared, including any defaults the document came with. When
            // it is true, those rows are kept and the model's words are appended after them.
            if (!model.WithDefauls.GetValueOrDefault())
            {
                wordsMasterBean
                        .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                        .OrderByDescending(i => i)
                        .ToList()
                        .ForEach(i =>
                        {
                            udo.Words.DelRowAtPos(i);
                        });
            }

            // Each word is appended the same way as a new row in Update. Only the code and the
            // user-defined fields are written here; the model's U_LineNum is not.
            model.Words.ForEach(words =>
            {
                //add new row
                udo.Words.SetCurrentLine(udo.Words.Count - 1);
                if ((udo.Words as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Words.Add();
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                }

                if (words.U_WordCode != null)
                    udo.Words.U_WordCode = words.U_WordCode;
                UDFsToUdo(udo.Words, words);
            });
            return udo;
        }

        /// <summary>
        /// Fills the IItemProperty with data provided in ItemProperty model parameter.
        /// Additionally fill standard UDO columns.
        /// </summary>
        protected override IItemProperty FillNewExtended(IItemProperty udo, Models.Models.ItemProperty.ItemProperty model)
        {
            // Standard columns are set through the string indexer. Update and FillNew never write
            // these columns.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_PrpCode = model.U_PrpCode;
            if (model.U_PrpName != null)
                udo.U_PrpName = model.U_PrpName;
            if (model.U_PrpDesc != null)
                udo.U_PrpDesc = model.U_PrpDesc;
            if (model.U_UoM != null)
                udo.U_UoM = model.U_UoM;
            if (model.U_GrpCode != null)
                udo.U_GrpCode = model.U_GrpCode;
            if (model.U_SubGrpLineNo.HasValue)
                udo.U_SubGrpLineNo = model.U_SubGrpLineNo.Value;
            if (model.U_IsQcTesting != null)
                udo.U_IsQcTesting = model.U_IsQcTesting;
            if (model.U_ProdOrders != null)
                udo.U_ProdOrders = model.U_ProdOrders;
            if (model.U_ShipDoc != null)
                udo.U_ShipDoc = model.U_ShipDoc;
            if (model.U_PickLists != null)
                udo.U_PickLists = model.U_PickLists;
            if (model.U_MSDS != null)
                udo.U_MSDS = model.U_MSDS;
            if (model.U_PurOrders != null)
                udo.U_PurOrders = model.U_PurOrders;
            if (model.U_Returns != null)
                udo.U_Returns = model.U_Returns;
            if (model.U_Other != null)
                udo.U_Other = model.U_Other;
            UDFsToUdo(udo, model);

            if (model.Words == null)
                model.Words = new List<ItemPropertyWords>();

            var wordsMasterBean = (udo.Words as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.GetValueOrDefault())
            {
                wordsMasterBean
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i)
                    .ToList()
                    .ForEach(i =>
                    {
                        udo.Words.DelRowAtPos(i);
                    });
            }

            model.Words.ForEach(words =>
            {
                //add new row
                udo.Words.SetCurrentLine(udo.Words.Count - 1);
                if ((udo.Words as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Words.Add();
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                }

                // Unlike FillNew, the row's U_LineNum is copied from the model through the
                // indexer, so line numbers such as 5 and 9 are written as given.
                udo.Words["U_LineNum"] = words.U_LineNum;
                if (words.U_WordCode != null)
                    udo.Words.U_WordCode = words.U_WordCode;
                UDFsToUdo(udo.Words, words);
            });
            return udo;
        }
    }
}
