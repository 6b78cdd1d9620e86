/*
 * A bean for a row of CT_SR_OASN, registered under the code CT_SR_AllocatedSN. Every property
 * reads and writes through FieldDictionary by column name. Deletion is refused while the status is
 * U. An update that changes the serial number is also refused once the status matches SNStatus.U.
 * Adds and updates both run Validate before the base hook, and an add then assigns a generated
 * code.
 */
using CylaLia.Core2.Beans;
using CylaLia.Serialization.DBInstall.AllocatedSerialNumber;
using System.Collections.Generic;
using CylaLia.Serialization.Tools;

namespace CylaLia.Serialization.Objects.AllocatedSerialNumber
{
    public class AllocatedSerialNumber : UDOBean, IAllocatedSerialNumber
    {
        public AllocatedSerialNumber()
        {
            Childs = new Dictionary<string, ChildBeans>();
            UDOCode = "CT_SR_AllocatedSN";
            TableName = "CT_SR_OASN";
            ChildDictionary = new Dictionary<string, string>();
        }

        public override bool CanDelete()
        {
            if (U_Status == "U")
                throw new UDOException("Serial number " + U_SerialNumber + " can't be delated because it is already assigend", UDOCode);
            return base.CanDelete();
        }
        /// <summary>
        /// Validate runs first, so an invalid record throws before any code is generated. The new
        /// code is written to both Code and Name.
        /// </summary>
        protected override bool BeforeAdd()
        {
          
            Validate();

            string newCode = new UDOCodeGeneratorEx(this,true,"Code").NextCode();
            Code = newCode;
            Name = newCode;

            return base.BeforeAdd();
        }

        

        /// <summary>
        /// The used-status check comes before Validate, so changing the serial number of a used
        /// entry is rejected even when the rest of the record is valid.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (U_Status.Equals(AllocatedSerialNumberTable.SNStatus.U) && FieldDictionary.IsValueChanged("U_SerialNumber"))
                throw new UDOException("Serial number " + U_SerialNumber + " is already used", UDOCode);

            Validate();
          
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Checks run in order: the pool code must be non-empty and must pass the existence check
        /// against Token, then the serial number must be non-empty. The first failure throws a
        /// UDOException.
        /// </summary>
        protected void Validate()
        {
            if (string.IsNullOrEmpty(U_PoolCode))
                throw new UDOException("Pool Code needs to be specified", UDOCode);
            
            if (!Tools.Tools.DataValidation.CheckIfPoolCodeExists(Token, U_PoolCode))
                throw new UDOException("Pool Code " + U_PoolCode + " don't exists", UDOCode);

            if (string.IsNullOrEmpty(U_SerialNumber))
                throw new UDOException("Serial Number needs to be specified", UDOCode);
        }

        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
        public string U_PoolCode { get => FieldDictionary["U_PoolCode"].Value; set => FieldDictionary["U_PoolCode"].Value = value; }
        public string U_SerialNumber { get => FieldDictionary["U_SerialNumber"].Value; set => FieldDictionary["U_SerialNumber"].Value = value; }
        public string U_Status { get => FieldDictionary["U_Status"].Value; set => FieldDictionary["U_Status"].Value = value; }
    }
}
