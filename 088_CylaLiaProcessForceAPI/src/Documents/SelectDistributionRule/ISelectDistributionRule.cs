/*
 * Declares the internal contracts for choosing distribution rules on an SAP Business One UI form,
 * with a line type for each dimension's code and name.
 */
namespace CylaLia.ProcessForce.API.Documents.SelectDistributionRule
{
    using SAPbouiCOM;

    internal interface ISelectDistributionRuleLine
    {
        string Dimension { get; }
        string Code { get; set; }
        string Name { get; set; }
    }

    internal interface ISelectDistributionRule
    {
        Objects ObjectName { get; set; }

        bool OmmitLoadingTo { get; set; }

        /// <summary>
        /// Reads from a matrix on oForm and takes a base form and row; LoadToForm writes back using
        /// the same matrix id.
        /// </summary>
        void LoadFromForm(ref Form oForm, string matrixUID, ref Form baseForm, int baseMatrixRow);

        void SetObjectName(string objectName);

        void LoadToForm(ref Form oForm, string matrixUID);

        void SetLines(string[] distRules);

        object UdoObject { get; }
    }
}
