/*
 * Converts a test property and its child word lines between the API object ITestProperty and the
 * plugin model. ToModel reads the header fields and only the filled word rows. Update reconciles
 * the object's word rows against the model by U_LineNum, deleting, editing or appending rows as
 * needed. FillNew and FillNewExtended build a new object, and can first clear the word rows it
 * already holds. The child collection udo.Words works as a cursor: SetCurrentLine picks a row, and
 * property writes on udo.Words land on that row, so each write must follow the positioning step.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProperty;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProperty;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProperty
{
    public class TestPropertySerializer : ProcessForceUdoBeanSerializer<Models.Models.TestProperty.TestProperty, ITestProperty>
    {

        public override Models.Models.TestProperty.TestProperty ToModel(ITestProperty udo)
        {
            var model = new Models.Models.TestProperty.TestProperty();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_TestPrpCode = udo.U_TestPrpCode;
            model.U_TestPrpName = udo.U_TestPrpName;
            model.U_TestPrpRemarks = udo.U_TestPrpRemarks;
            model.U_TestPrpGrpCode = udo.U_TestPrpGrpCode;
            UDFsToModel(udo, model);
            // Rows where IsRowFilled is false are skipped, so an empty trailing row on the object
            // does not appear as a blank word in the model.
            model.Words = new List<TestPropertyWords>();
            udo.Words.Where((udoWords) => (udoWords as IAdvancedUDOChildBean).IsRowFilled())
                .ToList().ForEach((udoWords) =>
                {
                    var i = new TestPropertyWords();
                    model.Words.Add(i);
                    i.U_WordCode = udoWords.U_WordCode;
                    i.U_LineNum = udoWords.U_LineNum;
                    UDFsToModel(udoWords, i);
                });
            return model;
        }

        /// <summary>
        /// Header fields are kept when the model leaves them null; word
        /// lines are matched to existing rows by U_LineNum.
        /// </summary>
        public override ITestProperty Update(ITestProperty udo, Models.Models.TestProperty.TestProperty model)
        {
            if (model.U_TestPrpCode != null) udo.U_TestPrpCode = model.U_TestPrpCode;
            if (model.U_TestPrpName != null) udo.U_TestPrpName = model.U_TestPrpName;
            if (model.U_TestPrpRemarks != null) udo.U_TestPrpRemarks = model.U_TestPrpRemarks;
            if (model.U_TestPrpGrpCode != null) udo.U_TestPrpGrpCode = model.U_TestPrpGrpCode;
            UDFsToUdo(udo, model, true);
            // A null Words list is replaced with an empty one; with the delete step that follows,
            // this removes every existing word row.
            if (model.Words == null) model.Words = new List<TestPropertyWords>();
            var wordsMasterBean = (udo.Words as IAdvancedUDOChildBean).IMasterBean.Childs;
{
foreach (var i in wordsMasterBean.Where((childBean) => !model.Words.Any((words) => (childBean as ITestPropertyWords).U_LineNum == words.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))udo.Words.DelRowAtPos(i);}
 model.Words.ForEach((words) =>
            {
                ITestPropertyWords udoWords = null;
                // A U_LineNum of 0 marks a new line. The cursor moves to the last row, which is
                // reused if it is empty and otherwise followed by a freshly added row.
                if (words.U_LineNum == 0)
                {
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                    if ((udo.Words as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Words.Add();
                        udo.Words.SetCurrentLine(udo.Words.Count - 1);
                    }
                    udoWords = udo.Words;
                }
                else
                {
                    // A nonzero U_LineNum must match a row that survived the delete step;
                    // otherwise NotFoundException names the field and the value, and the remaining
                    // lines are not processed.
                    udoWords =
                       wordsMasterBean.FirstOrDefault((childBean) => (childBean as ITestPropertyWords).U_LineNum == words.U_LineNum) as ITestPropertyWords;
                    if (udoWords == null) throw new NotFoundException($"{typeof(ITestPropertyWords).FullName}.U_LineNum", $"{words.U_LineNum}");
                }
                if (words.U_WordCode != null) udoWords.U_WordCode = words.U_WordCode;
                UDFsToUdo(udoWords, words, true);
            });

            return udo;
        }

        public override ITestProperty FillNew(ITestProperty udo, Models.Models.TestProperty.TestProperty model)
        {
            // The header code is copied even when it is null, unlike the other header fields.
            udo.U_TestPrpCode = model.U_TestPrpCode;
            if (model.U_TestPrpName != null) udo.U_TestPrpName = model.U_TestPrpName;
            if (model.U_TestPrpRemarks != null) udo.U_TestPrpRemarks = model.U_TestPrpRemarks;
            if (model.U_TestPrpGrpCode != null) udo.U_TestPrpGrpCode = model.U_TestPrpGrpCode;
            UDFsToUdo(udo, model, true);
            if (model.Words == null) model.Words = new List<TestPropertyWords>();
            var udoWordsList = (udo.Words as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every word row the new object already holds is removed,
            // highest position first, so only the model's lines remain.
            if (!model.WithDefauls.Value)
                foreach (var i in udoWordsList.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.Words.DelRowAtPos(i);
            model.Words.ForEach((words) =>
            {
                // Each model line is appended in order, using the same reuse-the-empty-last-row
                // rule as Update; the model's U_LineNum is not written here.
                udo.Words.SetCurrentLine(udo.Words.Count - 1);
                if ((udo.Words as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Words.Add();
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                }
                if (words.U_WordCode != null) udo.Words.U_WordCode = words.U_WordCode;
                UDFsToUdo(udo.Words, words, true);
            });

            return udo;
        }
        protected override ITestProperty FillNewExtended(ITestProperty udo, Models.Models.TestProperty.TestProperty model)
        {
            // FillNewExtended differs from FillNew by also writing these six system fields through
            // the string indexer, without null checks, and by writing each line's U_LineNum.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_TestPrpCode = model.U_TestPrpCode;
            if (model.U_TestPrpName != null) udo.U_TestPrpName = model.U_TestPrpName;
            if (model.U_TestPrpRemarks != null) udo.U_TestPrpRemarks = model.U_TestPrpRemarks;
            if (model.U_TestPrpGrpCode != null) udo.U_TestPrpGrpCode = model.U_TestPrpGrpCode;
            UDFsToUdo(udo, model, true);
            if (model.Words == null) model.Words = new List<TestPropertyWords>();
            var udoWordsList = (udo.Words as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var i in udoWordsList.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.Words.DelRowAtPos(i);
            model.Words.ForEach((words) =>
            {
                udo.Words.SetCurrentLine(udo.Words.Count - 1);
                if ((udo.Words as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Words.Add();
                    udo.Words.SetCurrentLine(udo.Words.Count - 1);
                }
                // The model's line number is written through the indexer onto the row just
                // positioned, so this write must come after SetCurrentLine.
                udo.Words["U_LineNum"] = words.U_LineNum;
                if (words.U_WordCode != null) udo.Words.U_WordCode = words.U_WordCode;
                UDFsToUdo(udo.Words, words, true);
            });
            return udo;
        }

    }
}
