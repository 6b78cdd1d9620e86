/*
 * Maps an operation property document and its word rows between the ProcessForce UDO bean and the
 * plugin model, in both directions. ToModel copies the header fields, the user-defined fields and
 * only the filled word rows into a new model. Update edits an existing bean: it first deletes rows
 * the model no longer lists, then updates rows matched by U_LineNum and appends rows whose
 * U_LineNum is 0. FillNew and FillNewExtended populate a new bean, can clear its starting rows
 * first, and append every model row; the extended form also writes key and system fields and row
 * line numbers from the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationProperty;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationProperty;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OperationProperty
{
    public class OperationPropertySerializer : ProcessForceUdoBeanSerializer<Models.Models.OperationProperty.OperationProperty, IOperationProperty>
    {
        public override Models.Models.OperationProperty.OperationProperty ToModel(IOperationProperty udo)
        {
            var model = new Models.Models.OperationProperty.OperationProperty();

            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_OprPrpCode = udo.U_OprPrpCode;
            model.U_OprPrpName = udo.U_OprPrpName;
            model.U_OprPrpRemarks = udo.U_OprPrpRemarks;

            UDFsToModel(udo, model);

            model.Words = new List<OperationPropertyWords>();
            // Rows the bean reports as not filled, such as a blank trailing line, are left out of
            // the model.
            udo.Words.Where((IOperationPropertyWords udoWords) => (udoWords as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach((IOperationPropertyWords udoWords) =>
                {
                var modelWords = new OperationPropertyWords();
                model.Words.Add(modelWords);

                modelWords.U_WordCode = udoWords.U_WordCode;
                modelWords.U_LineNum = udoWords.U_LineNum;

                UDFsToModel(udoWords, modelWords);
                });

            return model;
        }

        public override IOperationProperty Update(IOperationProperty udo, Models.Models.OperationProperty.OperationProperty model)
        {
            // A null code, name, remarks or word code leaves the stored value unchanged.
            if (model.U_OprPrpCode != null)
                udo.U_OprPrpCode = model.U_OprPrpCode;
            if (model.U_OprPrpName != null)
                udo.U_OprPrpName = model.U_OprPrpName;
            if (model.U_OprPrpRemarks != null)
                udo.U_OprPrpRemarks = model.U_OprPrpRemarks;

            UDFsToUdo(udo, model, true);

            // A missing word list is treated as empty, so Update then deletes every existing row.
            if (model.Words == null)
                model.Words = new List<OperationPropertyWords>();

            // Rows are read through the master bean's Childs so each one can be matched by
            // U_LineNum, while udo.Words is used as a cursor on the current line.
            var wordsMasterBean = (udo.Words as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row is deleted when no model row carries its U_LineNum or when it is empty.
            // Positions are deleted highest first so each deletion leaves the queued lower
            // positions valid; e.g. with filled rows at positions 0, 1 and 2 and a model listing
            // only the line of position 1, position 2 and then position 0 are removed.
            foreach (int lineNum in wordsMasterBean
                .Where(childBean => !model.Words.Any(words => childBean.U_LineNum == words.U_LineNum) ||
                       !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i))
                udo.Words.DelRowAtPos(lineNum);

            model.Words.ForEach((OperationPropertyWords words) =>
            {
                IOperationPropertyWords word = null;
                // U_LineNum 0 marks a new row. The cursor moves to the last row and reuses it if
                // it is empty, otherwise a row is added and selected, so a blank trailing line is
                // filled rather than left behind.
                if (words.U_LineNum == 0)
                {
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                    if ((udo.Words as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Words.Add();
                        udo.Words.SetCurrentLine(udo.Words.Count - 1);
                    }
                    word = udo.Words;
                }
                else
                {
                    // Any other U_LineNum must name a row still present. Otherwise a
                    // NotFoundException reports the field and the missing number.
                    word = wordsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == words.U_LineNum) as IOperationPropertyWords;
                    if (word == null)
                        throw new NotFoundException(typeof(IOperationPropertyWords).FullName + ".U_LineNum", string.Format("{0}", words.U_LineNum));
                }

                if (words.U_WordCode != null)
                    word.U_WordCode = words.U_WordCode;
                UDFsToUdo(word, words, true);
            });

            return udo;
        }

        public override IOperationProperty FillNew(IOperationProperty udo, Models.Models.OperationProperty.OperationProperty model)
        {
            // Unlike in Update, the code is written even when null, while a null name or null
            // remarks still keep the bean's value.
            udo.U_OprPrpCode = model.U_OprPrpCode;
            if (model.U_OprPrpName != null)
                udo.U_OprPrpName = model.U_OprPrpName;
            if (model.U_OprPrpRemarks != null)
                udo.U_OprPrpRemarks = model.U_OprPrpRemarks;

            UDFsToUdo(udo, model, true);

            if (model.Words == null)
                model.Words = new List<OperationPropertyWords>();

            var wordsMasterBean = (udo.Words as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must hold a value, since .Value is read. When it is false, every row the
            // new bean starts with is deleted, highest position first, before the model rows are
            // added.
            if (!model.WithDefauls.Value)
                foreach (var i in wordsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                udo.Words.DelRowAtPos(i);

            model.Words.ForEach((words) =>
            {
                // Each model row is appended at the end, and a blank trailing row is reused. The
                // model's U_LineNum is not written here.
                udo.Words.SetCurrentLine(udo.Words.Count - 1);
                if ((udo.Words as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Words.Add();
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                }

                if (words.U_WordCode != null)
                    udo.Words.U_WordCode = words.U_WordCode;
                UDFsToUdo(udo.Words, words, true);
            });

            return udo;
        }

        /// <summary>
        /// Works like FillNew, but it also writes Code, Name, DocEntry, Object, LogInst and
        /// UserSign from the model through the indexer, along with each row's U_LineNum.
        /// </summary>
        protected override IOperationProperty FillNewExtended(IOperationProperty udo, Models.Models.OperationProperty.OperationProperty model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;

            udo.U_OprPrpCode = model.U_OprPrpCode;
            if (model.U_OprPrpName != null)
                udo.U_OprPrpName = model.U_OprPrpName;
            if (model.U_OprPrpRemarks != null)
                udo.U_OprPrpRemarks = model.U_OprPrpRemarks;

            UDFsToUdo(udo, model, true);

            if (model.Words == null)
                model.Words = new List<OperationPropertyWords>();

            var wordsMasterBean = (udo.Words as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var i in wordsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                udo.Words.DelRowAtPos(i);

            model.Words.ForEach((words) =>
            {
                udo.Words.SetCurrentLine(udo.Words.Count - 1);
                if ((udo.Words as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Words.Add();
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                }
                // The line number goes through the indexer, so appended rows keep the model's
                // U_LineNum.
                udo.Words["U_LineNum"] = words.U_LineNum;
                if (words.U_WordCode != null)
                    udo.Words.U_WordCode = words.U_WordCode;
                UDFsToUdo(udo.Words, words, true);
            });


            return udo;
        }
    }
}
