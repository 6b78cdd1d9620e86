/*
 * One item property, identified by its read-only Number and holding a settable PropertyName. It is
 * loaded with GetByKey and saved with Update, and it can be exported as XML or to a file. Unlike
 * ItemGroups, it has no Add or Remove.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface ItemProperties : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        DataBrowser Browser {get; }
        CylaLia.BaseLayer.DI.UserFields UserFields {get; }
        int Number {get; }
        string PropertyName {get; set; }

        #endregion
        #region Class Functions


        void SaveToFile(string bstrFileName);
        /// <summary>
        /// The file name is passed by ref, so the caller must supply a variable, and the call may
        /// change that variable.
        /// </summary>
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lGroupCode);
        int Update();
        #endregion
    }//class
}//namespace
