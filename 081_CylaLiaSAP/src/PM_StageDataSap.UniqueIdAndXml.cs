using System;
using System.Linq;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    ///  This object holds the details of production stage node.
    /// </summary>
    partial class PM_StageDataSap : BaseCOMBridge, PM_StageData, IBaseSap
    {
        #region Properties

        /// <summary>
        ///  Gets or sets the unique ID of the production node. The unique ID is internally generated.
        /// </summary>
        public string UniqueID
        {
            // Both accessors pass straight through to the wrapped record, so no value is held in
            // this class.
            [Log]
            get { return pm_stagedata.UniqueID; }
            [Log]
            set { pm_stagedata.UniqueID = value; }
        }

        /// <summary>
        ///  Gets or sets the finished date.
        /// </summary>
        public DateTime FinishedDate
        {
            [Log]
            get { return pm_stagedata.FinishedDate; }
            [Log]
            set { pm_stagedata.FinishedDate = value; }
        }
        /// <summary>
        ///  Gets the collection of user defined field values in use.
        /// </summary>
        public Fields UserFields
        {
            get
            {
                // The wrapper is built once and cached; later reads return the same instance, so
                // every caller shares one Fields wrapper for this record.
                if (userfields == null)
                {
                    userfields = (Fields)Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(pm_stagedata.UserFields, this);
                    // Registering the wrapper lets it be disposed with this object; the delegate
                    // re-reads pm_stagedata.UserFields so the descriptor can reach the underlying
                    // value again by name.
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => pm_stagedata.UserFields, NameProperty = "UserFields" });
                }
                return (Fields)userfields;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///  Using this method to save the record information into an XML format file.
        /// </summary>
        /// <param name="bstrFileName">Stores the serialized information. The path should contain with the file's name.</param>
        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            pm_stagedata.ToXMLFile(bstrFileName);

            // The file is written by the wrapped object first, and Execute runs only after that
            // call returns; if ToXMLFile throws, Execute is skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        ///  Using this method to serialize the record object information into an XML format.
        /// </summary>
        /// <returns>The serialized string.</returns>
        [Log]
        public string ToXMLString()
        {
            // Unlike ToXMLFile, this only returns the wrapped object's string and calls no Execute
            // step.
            return pm_stagedata.ToXMLString();
        }

        /// <summary>
        ///  Using this method to get the XML schema related with this object.
        /// </summary>
        /// <returns>The XML schema.</returns>
        [Log]
        public string GetXMLSchema()
        {
            return pm_stagedata.GetXMLSchema();
        }

        /// <summary>
        ///  Using this method to load the record information from an XML format file for update or add method.
        /// </summary>
        /// <param name="bstrFileName">Stores the serialized information. The path should contain with the file's name.</param>
        [Log]
        public void FromXMLFile(string bstrFileName)
        {
            pm_stagedata.FromXMLFile(bstrFileName);

            // Execute follows the load so it sees the record state read from the file; a failed
            // load throws before it runs.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        #endregion
    }
}
