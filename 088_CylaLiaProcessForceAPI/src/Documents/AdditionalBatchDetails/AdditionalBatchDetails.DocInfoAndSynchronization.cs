/*
 * Extends the partial AdditionalBatchDetails bean with three things: a lookup table of return and
 * correction document kinds, a check that colours the bin rows of a warehouse/bin quantity matrix
 * red or black depending on whether they add up to their warehouse totals, and two thin calls for
 * code generation and synchronization. DocInfo is static data searched linearly by object type or
 * by display name. The colouring method reads the matrix once to group bin rows under their
 * warehouse row. It then finds the four quantity columns by unique ID and sets font colours group
 * by group.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Generators;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using SAPbouiCOM;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;



namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails
{
    partial class AdditionalBatchDetails: UDOBean, IAdditionalBatchDetails
    {
        /// <summary>
        /// Static registry of document kinds; each entry ties an SAP Business One object type to a
        /// display name, its header and line table names, and an "In" or "Out" direction.
        /// </summary>
        public class DocInfo
        {
            public class DocInfoT
            {
                public readonly BoObjectTypes docType;
                public readonly string docName;
                public readonly string sqlTableName;
                public readonly string sqlTableNameDet;
                public readonly string direction;
                public DocInfoT(BoObjectTypes docType, string docName, string sqlTableName, string sqlTableNameDet, string direction)
                {
                    this.docType = docType;
                    this.docName = docName;
                    this.sqlTableName = sqlTableName;
                    this.sqlTableNameDet = sqlTableNameDet;
                    this.direction = direction;
                }
            }
            /// <summary>
            /// Eight entries; both lookups return the first match in this order, so array order
            /// decides which entry wins if two ever share a key.
            /// </summary>
            private static readonly DocInfoT[] mDocsInfo = {
                                                            new DocInfoT(BoObjectTypes.oReturns, "Return","ORDN", "RDN1", "In"),
                                                            new DocInfoT(BoObjectTypes.oCreditNotes, "A/R Credit Memo", "ORIN", "RIN1", "In"),
                                                            new DocInfoT(BoObjectTypes.oPurchaseReturns, "Goods Return", "ORPD", "RPD1", "Out"),
                                                            new DocInfoT(BoObjectTypes.oPurchaseCreditNotes, "A/P Credit Memo", "ORPC", "RPC1", "Out"),
                                                            new DocInfoT(BoObjectTypes.oCorrectionInvoice, "A/P Correction Invice", "OCPI", "CPI1", "Out"),
                                                            new DocInfoT(BoObjectTypes.oCorrectionInvoiceReversal, "A/P Correction Invice Reversal", "OCPV", "CPV1", "In"),
                                                            new DocInfoT(BoObjectTypes.oCorrectionPurchaseInvoice, "A/R Correction Invice", "OCSI", "CSI1", "In"),
                                                            new DocInfoT(BoObjectTypes.oCorrectionPurchaseInvoiceReversal, "A/R Correction Invice Reversal", "OCSV", "CSV1", "Out")
                                                          };
            /// <summary>
            /// Linear search by object type; any type not listed gives null, so callers must handle
            /// null.
            /// </summary>
            internal static DocInfoT getDocInfo(BoObjectTypes docType)
            {
                foreach (DocInfoT o in mDocsInfo)
                    if (o.docType == docType) return o;
                return null;
            }


            /// <summary>
            /// Matches with exact, case-sensitive string equality, so the argument must be spelled
            /// exactly as the table entry's name is written; an unknown name gives null.
            /// </summary>
            public static DocInfoT getDocInfo(string docName)
            {
                foreach (DocInfoT o in mDocsInfo)
                    if (o.docName == docName) return o;
                return null;
            }
        }
        internal partial class WhsWithBinsValues
        {
            /// <summary>
            /// Holds one warehouse row's totals (the Whs fields) beside the running sums of the bin
            /// rows under it (the Bins fields); binsCounter counts those bin rows and lineNum
            /// anchors which matrix rows get coloured.
            /// </summary>
            internal int lineNum;
            internal int binsCounter;
            internal double availableWhs;
            internal double onHandWhs;
            internal double commitedWhs;
            internal double onPicksWhs;
            internal double availableBins;
            internal double onHandBins;
            internal double commitedBins;
            internal double onPicksBins;
        }
        /// <summary>
        /// Walks the rows as groups: a row with a code in invWhcCol starts a group, and following
        /// rows with no code are its bins. Rows must begin with a warehouse row and each code may
        /// appear once: a leading bin row looks up the empty key and throws KeyNotFoundException,
        /// and a repeated code makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private static void ColourTotalWhenNotSum(Matrix matrix)
        {
            // ColorTranslator.ToWin32 packs the colour as the Win32 COLORREF integer that
            // SetCellFontColor takes; pure red becomes 255, black 0.
            int BRGRed = ColorTranslator.ToWin32(System.Drawing.Color.FromArgb(255, 0, 0));
            int BRGBlack = ColorTranslator.ToWin32(System.Drawing.Color.FromArgb(0, 0, 0));
            string iWar = "";
            // Keyed by warehouse code; iWar remembers the code of the latest warehouse row so each
            // bin row knows which entry to add into.
            Dictionary<string, WhsWithBinsValues> tWar = new Dictionary<string, WhsWithBinsValues>();

            for (int i = 1; i <= matrix.RowCount; i++)
            {
                double value;
                // A cell that fails to parse leaves 0, so blank or non-numeric quantities count as
                // zero; NumberStyles.Any with the invariant culture reads "1,234.5" as 1234.5.
                double.TryParse(matrix.GetCellSpecific("iExQtyCol", i).Value, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out value);
                double value2;
                double.TryParse(matrix.GetCellSpecific("invQtyCol", i).Value, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out value2);
                double value3;
                double.TryParse(matrix.GetCellSpecific("iAlQtyCol", i).Value, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out value3);
                double value4;
                double.TryParse(matrix.GetCellSpecific("sftAllCol", i).Value, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out value4);


                string new_iWar = matrix.GetCellSpecific("invWhcCol", i).Value;
                if (!string.IsNullOrEmpty(new_iWar))
                {
                    iWar = new_iWar;
                    int value5 = 0;
                    int.TryParse(matrix.GetCellSpecific("invNoCol", i).Value, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out value5);
                    // The warehouse row's own four quantities and its number become the totals
                    // that the bin sums are later compared against.
                    tWar.Add(new_iWar, new WhsWithBinsValues(value5, value, value2, value3, value4));
                }
                else
                {
                    // Example: bin rows holding 2 and 3 in iExQtyCol under one warehouse leave
                    // availableBins at 5 and binsCounter at 2.
                    tWar[iWar].availableBins += value;
                    tWar[iWar].onHandBins += value2;
                    tWar[iWar].commitedBins += value3;
                    tWar[iWar].onPicksBins += value4;
                    tWar[iWar].binsCounter++;
                }
            }
            //Colouring fields:
            int iExQtyColNum = -1;
            // Each index stays -1 if no column has that unique ID, and is then passed as it is to
            // SetCellFontColor.
            int invQtyColNum = -1;
            int iAlQtyColNum = -1;
            int sftAllColNum = -1;
            for (int i = 0; i < matrix.Columns.Count; i++)
            {
                if (matrix.Columns.Item(i).UniqueID == "iExQtyCol")
                    iExQtyColNum = i;
                if (matrix.Columns.Item(i).UniqueID == "invQtyCol")
                    invQtyColNum = i;
                if (matrix.Columns.Item(i).UniqueID == "iAlQtyCol")
                    iAlQtyColNum = i;
                if (matrix.Columns.Item(i).UniqueID == "sftAllCol")
                    sftAllColNum = i;
            }

            if (tWar.Count > 0)
            {
                foreach (var item in tWar.Values)
                {
                    {
                        // Totals are compared exactly, with no tolerance, so any difference, even
                        // in a late decimal place, turns that column's bin cells red.
                        if (item.availableWhs != item.availableBins)
                        {
                            // Colours rows lineNum+2 through lineNum+binsCounter+1, since the loop
                            // index is shifted by one more when set; for lineNum 3 and binsCounter
                            // 2 that is rows 5 and 6. The warehouse row itself is never
                            // recoloured, and a warehouse with no bins colours nothing.
                            for (int i = item.lineNum + 1; i <= item.lineNum + item.binsCounter; i++)
                            {
                                matrix.CommonSetting.SetCellFontColor(i + 1, iExQtyColNum, BRGRed);
                            }
                        }
                        else
                        {
                            for (int i = item.lineNum + 1; i <= item.lineNum + item.binsCounter; i++)
                            {
                                matrix.CommonSetting.SetCellFontColor(i + 1, iExQtyColNum, BRGBlack);
                            }
                        }

                        // The same pattern repeats for each of the four columns; setting black on
                        // a match is what returns a cell to normal after an earlier call made it
                        // red.
                        if (item.onHandWhs != item.onHandBins)
                        {
                            for (int i = item.lineNum + 1; i <= item.lineNum + item.binsCounter; i++)
                            {
                                matrix.CommonSetting.SetCellFontColor(i + 1, invQtyColNum, BRGRed);
                            }
                        }
                        else
                        {
                            for (int i = item.lineNum + 1; i <= item.lineNum + item.binsCounter; i++)
                            {
                                matrix.CommonSetting.SetCellFontColor(i + 1, invQtyColNum, BRGBlack);
                            }
                        }

                        if (item.commitedWhs != item.commitedBins)
                        {
                            for (int i = item.lineNum + 1; i <= item.lineNum + item.binsCounter; i++)
                            {
                                matrix.CommonSetting.SetCellFontColor(i + 1, iAlQtyColNum, BRGRed);
                            }
                        }
                        else
                        {
                            for (int i = item.lineNum + 1; i <= item.lineNum + item.binsCounter; i++)
                            {
                                matrix.CommonSetting.SetCellFontColor(i + 1, iAlQtyColNum, BRGBlack);
                            }
                        }

                        if (item.onPicksWhs != item.onPicksBins)
                        {
                            for (int i = item.lineNum + 1; i <= item.lineNum + item.binsCounter; i++)
                            {
                                matrix.CommonSetting.SetCellFontColor(i + 1, sftAllColNum, BRGRed);
                            }
                        }
                        else
                        {
                            for (int i = item.lineNum + 1; i <= item.lineNum + item.binsCounter; i++)
                            {
                                matrix.CommonSetting.SetCellFontColor(i + 1, sftAllColNum, BRGBlack);
                            }
                        }
                    }
                }
            }
            else
            {
                // With no warehouse rows there is nothing to compare, so every row is set black in
                // all four columns, clearing any earlier red.
                for (int i = 1; i <= matrix.RowCount; i++)
                {
                    matrix.CommonSetting.SetCellFontColor(i, iExQtyColNum, BRGBlack);
                    matrix.CommonSetting.SetCellFontColor(i, invQtyColNum, BRGBlack);
                    matrix.CommonSetting.SetCellFontColor(i, iAlQtyColNum, BRGBlack);
                    matrix.CommonSetting.SetCellFontColor(i, sftAllColNum, BRGBlack);
                }
            }





        }

        /// <summary>
        /// Builds a CodeGenerator for this bean's TableName and returns the code it produces from
        /// Token.
        /// </summary>
        private string GenerateCode()
        {
            CodeGenerator generator = new CylaLia.Core.DI.Tools.CodeGenerator(TableName);
            return generator.GenerateCode(Token);
        }

        /// <summary>
        /// Hands the whole bean to AdditionalBatchDetailsGenerator.SynchronizeAddToSap, which does
        /// the work.
        /// </summary>
        private void SynchronizeToSap()
        {
            CylaLia.ProcessForce.API.Generators.AdditionalBatchDetailsGenerator.SynchronizeAddToSap(this);
        }

    }
}
