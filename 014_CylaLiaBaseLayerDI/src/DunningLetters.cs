/*
 * Describes one dunning letter level and keeps it up to date through Add, Update and Remove, each
 * of which returns an int. GetByKey loads a record by an int key and reports success as a bool.
 * Each record can be saved as XML to a file or returned as a string.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface DunningLetters : IDisposable, IBaseSap {
        string FeeCurrency { get; set; }
        int RowNumber { get; set; }
        /// <summary>
        /// LetterFormat and Effectiveafter are plain strings here, whereas DunningTermLine types
        /// its LetterFormat as DunningLetterTypeEnum.
        /// </summary>
        string LetterFormat { get; set; }
        string Effectiveafter { get; set; }

        string MinimumBalanceCurrency { get; set; }
        double Feeperletter { get; set; }
        BoYesNoEnum CalcInterest { get; set; }
        double MinimumBalance { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int lID);
        /// <summary>
        /// This one takes the file name by ref, unlike SaveToFile, which takes it by value.
        /// </summary>
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }
}
