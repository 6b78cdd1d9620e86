/*
 * Converts a property record and its Words child rows between the API object and the plugin model.
 * ToModel copies the header and turns each filled child row into a words model. Update merges a
 * model into an existing record: it deletes rows the model no longer lists, edits rows matched by
 * U_LineNum and appends rows whose U_LineNum is 0. FillNew and FillNewExtended populate a new
 * record, can clear the rows it starts with, and append every model row; FillNewExtended also
 * writes system fields and row line numbers through the string indexer. udo.Words works as a
 * cursor over the rows, so SetCurrentLine comes before each write made through it.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationInOutProperty;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OperationInOutProperty
{
    using OperationInOutPropertyModel = global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationInOutProperty.OperationInOutProperty;
    using OperationInOutPropertyWordsModel = global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationInOutProperty.OperationInOutPropertyWords;

    public class OperationInOutPropertySerializer : ProcessForceUdoBeanSerializer<OperationInOutPropertyModel, IOperationInOutProperty>
    {
        /// <summary>
        /// Maps only the header fields and the Words collection; DocEntry, Object, LogInst and
        /// UserSign are read here, though Update never writes them back.
        /// </summary>
        public override OperationInOutPropertyModel ToModel(IOperationInOutProperty udo)
        {
            OperationInOutPropertyModel operationInOutPropertyModel = new OperationInOutPropertyModel
            {
                Code = udo.Code,
                Name = udo.Name,
                DocEntry = udo.DocEntry,
                Object = udo.Object,
                LogInst = udo.LogInst,
                UserSign = udo.UserSign,
                U_PrpCode = udo.U_PrpCode,
                U_PrpName = udo.U_PrpName,
                U_Remarks = udo.U_Remarks,
            };
            UDFsToModel(udo, operationInOutPropertyModel);

            operationInOutPropertyModel.Words = new System.Collections.Generic.List<OperationInOutPropertyWordsModel>();
            // Rows for which IsRowFilled is false are dropped, so an empty trailing row on the udo
            // does not appear as a blank word in the model.
            udo.Words.Where((IOperationInOutPropertyWords udoWords) => (udoWords as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(delegate (IOperationInOutPropertyWords udoWords)
            {
                OperationInOutPropertyWordsModel operationInOutPropertyWordsModel = new OperationInOutPropertyWordsModel();
                operationInOutPropertyModel.Words.Add(operationInOutPropertyWordsModel);
                operationInOutPropertyWordsModel.U_WordCode = udoWords.U_WordCode;
                operationInOutPropertyWordsModel.U_LineNum = udoWords.U_LineNum;
                UDFsToModel(udoWords, operationInOutPropertyWordsModel);
            });
            return operationInOutPropertyModel;
        }

        public override IOperationInOutProperty Update(IOperationInOutProperty udo, OperationInOutPropertyModel model)
        {
            // The property code, name and remarks are kept when the model leaves them null.
            if (model.U_PrpCode != null)
            {
                udo.U_PrpCode = model.U_PrpCode;
            }

            if (model.U_PrpName != null)
            {
                udo.U_PrpName = model.U_PrpName;
            }

            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }

            UDFsToUdo(udo, model, true);

            // A null Words list is treated as empty, which makes the deletion step below remove
            // every existing row.
            if (model.Words == null)
            {
                model.Words = new System.Collections.Generic.List<OperationInOutPropertyWordsModel>();
            }
            // Childs is read once and used both to choose rows to delete and to look up rows by
            // U_LineNum.
            System.Collections.Generic.List<IUDOChildBean> wordsMasterBean = (udo.Words as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row is deleted when no model row has its U_LineNum or when it is not filled.
            // Positions are removed from the highest down so lower positions stay valid: with rows
            // at positions 0, 1, 2 holding line numbers 1, 2, 3 and a model listing only 2,
            // position 2 is deleted first, then position 0. OrderByDescending reads the whole
            // query before yielding, so nothing is deleted while Childs is still being scanned.
            foreach (int item in (from childBean in (IEnumerable<IUDOChildBean>)wordsMasterBean
                                  where !model.Words.Any((OperationInOutPropertyWordsModel words) => (childBean as IOperationInOutPropertyWords).U_LineNum == words.U_LineNum) 
                                  || !(childBean as IAdvancedUDOChildBean).IsRowFilled()
                                  select (childBean as IAdvancedUDOChildBean).CurrentPosition)
                                  .OrderByDescending((int i) => i))
            {
                udo.Words.DelRowAtPos(item);
            }
            model.Words.ForEach(delegate (OperationInOutPropertyWordsModel words)
            {
                IOperationInOutPropertyWords iOperationInOutPropertyWords = null;
                switch (words.U_LineNum)
                {
                    // Line number 0 marks a new row: the last row is reused if it is empty,
                    // otherwise a row is appended and made current, and the write then goes
                    // through the udo.Words cursor.
                    case 0:
                        udo.Words.SetCurrentLine(udo.Words.Count - 1);
                        if ((udo.Words as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.Words.Add();
                            udo.Words.SetCurrentLine(udo.Words.Count - 1);
                        }
                        iOperationInOutPropertyWords = udo.Words;
                        break;
                    default:
                        // Any other line number edits the child in Childs with that U_LineNum
                        // directly, without moving the cursor; a model row with U_LineNum 7 on a
                        // record that has no row 7 raises NotFoundException naming 7.
                        iOperationInOutPropertyWords = wordsMasterBean.FirstOrDefault((IUDOChildBean childBean) => (childBean as IOperationInOutPropertyWords).U_LineNum == words.U_LineNum) as IOperationInOutPropertyWords;
                        if (iOperationInOutPropertyWords == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.OperationInOutProperty.IOperationInOutPropertyWords.U_LineNum", $"{words.U_LineNum}");
                        }
                        break;
                }
                // A null word code keeps the row's current code; user-defined fields are copied
                // either way.
                if (words.U_WordCode != null)
                {
                    iOperationInOutPropertyWords.U_WordCode = words.U_WordCode;
                }
                UDFsToUdo(iOperationInOutPropertyWords, words, true);
            });
            return udo;
        }

        /// <summary>
        /// Unlike Update, U_PrpCode is written even when null, and model rows are appended without
        /// any matching by U_LineNum.
        /// </summary>
        public override IOperationInOutProperty FillNew(IOperationInOutProperty udo, OperationInOutPropertyModel model)
        {
            udo.U_PrpCode = model.U_PrpCode;
            if (model.U_PrpName != null)
            {
                udo.U_PrpName = model.U_PrpName;
            }

            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }

            UDFsToUdo(udo, model, true);

            if (model.Words == null)
            {
                model.Words = new System.Collections.Generic.List<OperationInOutPropertyWordsModel>();
            }
            System.Collections.Generic.List<IUDOChildBean> wordsMasterBean = (udo.Words as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every row the new udo starts with is deleted, highest
            // position first; otherwise those rows stay and the model rows follow them.
            if (!model.WithDefauls.Value)
            {
                foreach (int item in
                (from i in (IEnumerable<IUDOChildBean>)wordsMasterBean
                 select (i as IAdvancedUDOChildBean).CurrentPosition)
                                  .OrderByDescending((int i) => i))
                {
                    udo.Words.DelRowAtPos(item);
                }
            }
            model.Words.ForEach(delegate (OperationInOutPropertyWordsModel words)
            {
                // Same append step as Update's line-0 case: an empty last row is filled before a
                // new one is added.
                udo.Words.SetCurrentLine(udo.Words.Count - 1);
                if ((udo.Words as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Words.Add();
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                }
                if (words.U_WordCode != null)
                {
                    udo.Words.U_WordCode = words.U_WordCode;
                }
                UDFsToUdo(udo.Words, words, true);
            });
            return udo;
        }
        /// <summary>
        /// Same as FillNew, but also sets Code, Name, DocEntry, Object, LogInst and UserSign
        /// through the string indexer without null checks, so null model values are written as
        /// well.
        /// </summary>
        protected override IOperationInOutProperty FillNewExtended(IOperationInOutProperty udo, OperationInOutPropertyModel model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_PrpCode = model.U_PrpCode;
            if (model.U_PrpName != null)
            {
                udo.U_PrpName = model.U_PrpName;
            }

            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }

            UDFsToUdo(udo, model, true);

            if (model.Words == null)
            {
                model.Words = new System.Collections.Generic.List<OperationInOutPropertyWordsModel>();
            }
            System.Collections.Generic.List<IUDOChildBean> wordsMasterBean = (udo.Words as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (int item in
                (from i in (IEnumerable<IUDOChildBean>)wordsMasterBean
                 select (i as IAdvancedUDOChildBean).CurrentPosition)
                                  .OrderByDescending((int i) => i))
                {
                    udo.Words.DelRowAtPos(item);
                }
            }
            model.Words.ForEach(delegate (OperationInOutPropertyWordsModel words)
            {
                udo.Words.SetCurrentLine(udo.Words.Count - 1);
                if ((udo.Words as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Words.Add();
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                }
                // Each appended row takes its U_LineNum from the model, which FillNew leaves
                // unset.
                udo.Words["U_LineNum"] = words.U_LineNum;
                if (words.U_WordCode != null)
                {
                    udo.Words.U_WordCode = words.U_WordCode;
                }
                UDFsToUdo(udo.Words, words, true);
            });
            return udo;
        }
    }
}
