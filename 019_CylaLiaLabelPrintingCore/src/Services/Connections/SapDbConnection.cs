/*
 * IConnection over a SAPbobsCOM Company object. Connect builds a new Company from the admin
 * profile saved for DatabaseName and connects it, throwing on any failure. Disconnect disconnects
 * and releases the COM object and clears oCompany, so a later Connect starts from scratch.
 * Transaction calls pass straight to the Company, which must exist.
 */
using System;
using System.Runtime.InteropServices;
using CylaLia.LabelPrinting.Core.Database.Managers;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Mappers;
using CylaLia.LabelPrinting.Core.Tools;
using SAPbobsCOM;

namespace CylaLia.LabelPrinting.Core.Services.Connections
{
    public class SapDbConnection : IConnection
    {
        public string DatabaseName { get; set; }
        public string DbType { get; set; }

        public Company oCompany { get; protected set; }

        public SapDbConnection()
        {

        }

        public SapDbConnection(Company oCompany, string databaseName, string dbType)
        {
            this.oCompany = oCompany;
            this.DatabaseName = databaseName;
            this.DbType = dbType;
        }

        public SapDbConnection(string dbname)
        {
            this.DatabaseName = dbname;
        }

        public int ErrorNo { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// An already connected Company makes this throw SAPAlreadyConnectedException; otherwise
        /// any earlier Company is replaced. oCompany.Connect returns 0 on success. Any other code
        /// is kept in ErrorNo and its description in ErrorMessage before
        /// CannotConnectToSAPException is thrown.
        /// </summary>
        public bool Connect()
        {
            if (oCompany != null && oCompany.Connected)
                throw new SAPAlreadyConnectedException();

            GetCompanyFromCurrentAdminProfile();
            ErrorNo = oCompany.Connect();
            if (ErrorNo != 0)
            {
                ErrorMessage = oCompany.GetLastErrorDescription();
                throw new CannotConnectToSAPException(ErrorMessage);
            }

            return true;
        }

        /// <summary>
        /// With no Company this does nothing and returns true.
        /// </summary>
        public bool Disconnect()
        {
            if (oCompany == null)
                return true;
            oCompany.Disconnect();
            Release();
            return true;
        }

        /// <summary>
        /// After release oCompany is null, so IsConnected reports false and the transaction methods
        /// throw NullReferenceException until a Company is set again.
        /// </summary>
        public void Release()
        {
            Memory.ReleaseComObject(oCompany);
            this.oCompany = null;
        }

        public bool IsConnected()
        {
            if (oCompany != null)
                return oCompany.Connected;
            else
                return false;
        }

        /// <summary>
        /// These need a Company, set by Connect or FillCompany; a null oCompany throws
        /// NullReferenceException.
        /// </summary>
        public void StartTransaction()
        {
            oCompany.StartTransaction();
        }

        public void CommitTransaction()
        {
            oCompany.EndTransaction(BoWfTransOpt.wf_Commit);
        }

        public void Rollback()
        {
            oCompany.EndTransaction(BoWfTransOpt.wf_RollBack);
        }

        public bool InTransaction()
        {
            return oCompany.InTransaction;
        }

        /// <summary>
        /// A shallow copy shares the same Company, so disconnecting through one instance releases
        /// the object the other still refers to.
        /// </summary>
        public object Clone()
        {
            return (SapDbConnection)this.MemberwiseClone();
        }

        /// <summary>
        /// Builds an unconnected Company from the given admin settings and takes its database name.
        /// </summary>
        public void FillCompany(SAPAdmin sa)
        {
            FillCompanyObject(sa);
            this.DatabaseName = sa.DBName;
        }

        /// <summary>
        /// Builds an unconnected Company from the current profile's server, license server,
        /// database credentials and server type, leaving CompanyDB unset; the result is returned to
        /// the caller and not stored on this instance.
        /// </summary>
        public Company GetNewCompanyFromCurrentProfile()
        {
            Recordset rs = null;
            try
            {

                Company oComp;
                oComp = new Company();
                oComp.Server = SingletonBaseClass<CurrentProfile>.Instance.DA.ServerName;
                oComp.SLDServer = SingletonBaseClass<CurrentProfile>.Instance.DA.LicenseServerName;
                oComp.DbUserName = SingletonBaseClass<CurrentProfile>.Instance.DA.DBUserName;
                oComp.DbPassword = SingletonBaseClass<CurrentProfile>.Instance.DA.DBPassword;
                oComp.DbServerType = (BoDataServerTypes)SingletonBaseClass<CurrentProfile>.Instance.DA.DbType;
                return oComp;
            }
            finally
            {
                Memory.ReleaseComObject(rs);
            }


        }

        /// <summary>
        /// SAPAdmin.DB is static, so setting it affects every reader; it is assigned before the
        /// profile is read from SAPAdmin.DataPath.
        /// </summary>
        private void GetCompanyFromCurrentAdminProfile()
        {
            SAPAdmin.DB = DatabaseName;
            var sa = (new Serializer()).DeSerializeObject<SAPAdmin>(SAPAdmin.DataPath);
            FillCompanyObject(sa);

        }

        /// <summary>
        /// A new Company is created each time; an earlier oCompany is replaced without being released.
        /// </summary>
        private void FillCompanyObject(SAPAdmin sa)
        {
            Company oComp;
            oComp = new Company();
            oComp.Server = sa.ServerName;
            oComp.CompanyDB = sa.DBName;
            oComp.UserName = sa.SAPUserName;
            oComp.Password = sa.SAPPassword;
            oComp.DbServerType = (BoDataServerTypes)sa.DbType;
            this.oCompany = oComp;
        }

        public IDataMapper CreateMaper()
        {
            throw new NotSupportedException();
        }
    }
}
