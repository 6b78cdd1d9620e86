/*
 * Describes one distribution-rule dimension as a pairing of a database column with a UI matrix
 * column, together with that column's display name, item type, linked object, choose-from-list
 * code, user data source UID, active flag and description. The table column code, column name,
 * item type and linked object have no setters, so the five-argument constructor is the only way to
 * set them. The parameterless constructor leaves those four at null or at their enum's zero value.
 * The matrix column code, choose-from-list code, UDS UID, active flag and description can still be
 * changed after construction.
 */
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.DistributionRules
{
    internal class Dimension : IDimension
    {
        public string TableColumnCode
        {
            get
            {
                return this.tableColumnCode;
            }
        }
        public string MatrixColumnCode
        {
            get
            {
                return this.matrixColumnCode;
            }
            set
            {
                this.matrixColumnCode = value;
            }
        }
        public string MatrixColumnName
        {
            get
            {
                return this.matrixColumnName;
            }
        }
        public SAPbouiCOM.BoFormItemTypes MatrixColumnType
        {
            get
            {
                return this.matrixColumnType;
            }
        }
        public SAPbouiCOM.BoLinkedObject MatrixColumnLinkedObjectCode
        {
            get
            {
                return this.matrixColumnLinkedObjectCode;
            }
        }

        private string tableColumnCode;
        private string matrixColumnCode;
        private string matrixColumnName;
        private SAPbouiCOM.BoFormItemTypes matrixColumnType;
        private SAPbouiCOM.BoLinkedObject matrixColumnLinkedObjectCode;
        private string matrixColumnCFLCode;
        /// <summary>
        /// Starts as an empty string rather than null, so a reader gets a string even when no user
        /// data source UID was assigned.
        /// </summary>
        private string matrixColumnUDSUID = string.Empty;
        /// <summary>
        /// Holds the enum's zero value until IsActive is set, for example by the Dimensions token
        /// constructor.
        /// </summary>
        private BoYesNoEnum isActive;
        public Dimension()
        {
        }
        public Dimension(string tableColumnCode, string matrixColumnCode, string matrixColumnName, SAPbouiCOM.BoFormItemTypes matrixColumnType, SAPbouiCOM.BoLinkedObject matrixColumnLinkedObjectCode)
        {
            this.tableColumnCode = tableColumnCode;
            this.matrixColumnCode = matrixColumnCode;
            this.matrixColumnName = matrixColumnName;
            this.matrixColumnType = matrixColumnType;
            this.matrixColumnLinkedObjectCode = matrixColumnLinkedObjectCode;
        }
        public string MatrixColumnCFLCode
        {
            get
            {
                return matrixColumnCFLCode;
            }
            set
            {
                this.matrixColumnCFLCode = value;
            }
        }
        public string MatrixColumnUDSUID
        {
            get
            {
                return this.matrixColumnUDSUID;
            }
            set
            {
                this.matrixColumnUDSUID = value;
            }
        }

        public BoYesNoEnum IsActive
        {
            get
            {
                return isActive;
            }

            set
            {
                this.isActive = value;
            }
        }

        public string Description { get; set; }
    }
}
