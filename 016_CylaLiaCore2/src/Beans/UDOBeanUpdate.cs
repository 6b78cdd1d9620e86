/*
 * Writes a UDO bean to the DI general service and loads a stored record back into it. Add builds
 * or reuses a GeneralData object, fills it from the bean's XML and adds it. Update fetches the
 * stored record by DocEntry or Code, overwrites it from the bean's XML and saves it.
 * ReplaceExchangeManagerToDI loads a record by key and binds the header and each child row's field
 * dictionary to data managers over that record's XML elements. It also sets SupportedMethod to
 * Update, after which Add returns -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.Core2.Beans.Functional;
using CylaLia.Core2.Beans.Structures;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Tools;

namespace CylaLia.Core2.Beans
{
	public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
	{
		public virtual int Add()
		{
			try
			{
				// An update-only bean, such as one loaded by ReplaceExchangeManagerToDI, returns
				// -1 here instead of throwing.
				if (this.SupportedMethod == UDOBean.SupporteMethod.Update)
				{
					int result = -1;
					return result;
				}
				// A false from the before-add hook cancels with -1 before any event is raised or
				// any service object is created.
				if (!this.BeforeAddInternal())
				{
					int result = -1;
					return result;
				}
				CoreManager.OnObjectChanged(this, new ObjectActionEventArgs(this.UDOCode, ActionType.Adding));
				this.SetDbVer();
				// SAPdata is reused when an earlier Add inside a transaction kept it. Otherwise a
				// fresh GeneralData is created, and the service objects used to create it are
				// released at once.
				if (this.SAPdata == null)
				{
					CylaLia.BaseLayer.DI.CompanyService companyService = ConnectionHolder.GetCompany(this.Token).GetCompanyService();
					CylaLia.BaseLayer.DI.GeneralService generalService = companyService.GetGeneralService(this.UDOCode);
					try
					{
						this.SAPdata = (CylaLia.BaseLayer.DI.GeneralData)generalService.GetDataInterface(CylaLia.BaseLayer.DI.GeneralServiceDataInterfaces.gsGeneralData);
					}
					finally
					{
						Memory.ReleaseComObject(companyService);
						Memory.ReleaseComObject(generalService);
					}
				}
				// The XML built by GetAsXML(true) replaces the GeneralData content, so the added
				// values come from the bean's fields.
				string asXML = this.GetAsXML(true);
				this.SAPdata.FromXMLString(asXML);
				CylaLia.BaseLayer.DI.CompanyService addCompanyService = ConnectionHolder.GetCompany(this.Token).GetCompanyService();
				bool inTransaction = false;
				CylaLia.BaseLayer.DI.GeneralService addGeneralService = addCompanyService.GetGeneralService(this.UDOCode);
				try
				{
					// RegisterTransaction picks the path. On false the add runs through
					// SingleExecutionWithoutTransaction with the bean's token; on true the service
					// is called directly.
					inTransaction = this.RegisterTransaction();
					if (!inTransaction)
					{
						TransactionManager.SingleExecutionWithoutTransaction(delegate
						{
							this.addeddataParams = addGeneralService.Add(this.SAPdata);
						}, this.Token);
					}
					else
					{
						this.addeddataParams = addGeneralService.Add(this.SAPdata);
					}
					// addedKey is read right after the add, while the service objects are still
					// alive.
					this.addedKey = this.GetLastObjectCodeInternal();
				}
				finally
				{
					Memory.ReleaseComObject(addCompanyService);
					Memory.ReleaseComObject(addGeneralService);
				}
				this.AfterAddInternal(true);
				// SAPdata is released and cleared only outside a transaction. Inside one it stays
				// set, and the next Add reuses it.
				if (!inTransaction)
				{
					Memory.ReleaseComObject(this.SAPdata);
					this.SAPdata = null;
				}
			}
			catch (Exception ex)
			{
				// On any failure the after-add hook gets false, and the exception is rethrown
				// wrapped in UDOException with the same message.
				this.AfterAdd(false);
				throw new UDOException(ex.Message, ex);
			}
			return 0;
		}

		public virtual int Update()
		{
			try
			{
				if (this.SupportedMethod == UDOBean.SupporteMethod.Add)
				{
					return -1;
				}
				if (!this.BeforeUpdateInternal())
				{
					return -1;
				}
				this.SetDbVer();
				CylaLia.BaseLayer.DI.CompanyService companyService = ConnectionHolder.GetCompany(this.Token).GetCompanyService();
				CylaLia.BaseLayer.DI.GeneralService generalService = companyService.GetGeneralService(this.UDOCode);
				CylaLia.BaseLayer.DI.GeneralDataParams generalDataParams = (generalService.GetDataInterface(CylaLia.BaseLayer.DI.GeneralServiceDataInterfaces.gsGeneralDataParams) as CylaLia.BaseLayer.DI.GeneralDataParams);
				try
				{
					if (this.DocumentType == UDOTypes.Document)
					{
						generalDataParams.SetProperty("DocEntry", this.FieldDictionary["DocEntry"].Value);
					}
					else
					{
						// When Code has been edited, the lookup uses originalCode so the stored
						// record is found under its old key. For example, originalCode "A1" with
						// field value "B2" looks up "A1".
						if (this.originalCode != this.FieldDictionary["Code"].Value)
						{
							generalDataParams.SetProperty("Code", this.originalCode);
						}
						else
						{
							generalDataParams.SetProperty("Code", this.FieldDictionary["Code"].Value);
						}
					}
					this.SAPdata = generalService.GetByParams(generalDataParams);
					string asXML = this.GetAsXML(true);
					this.SAPdata.FromXMLString(asXML);
					UDOLogManager.CheckStatus(this);
					bool flag = this.RegisterTransaction();
					if (!flag)
					{
						TransactionManager.SingleExecutionWithoutTransaction(delegate
						{
							generalService.Update(this.SAPdata);
						}, this.Token);
					}
					else
					{
						generalService.Update(this.SAPdata);
					}
					// After a successful update, originalCode follows the new Code, so the next
					// Update looks up the record under its current key.
					if (this.DocumentType != UDOTypes.Document)
					{
						this.originalCode = this.FieldDictionary["Code"].Value;
					}
					UDOLogManager.GetLastLogEntry(this, this.GetKey());
					this.AfterUpdateInternal(true);
				}
				finally
				{
					Memory.ReleaseComObject(companyService);
					Memory.ReleaseComObject(generalService);
					// These releases run on success and on failure alike. Unlike Add, SAPdata is
					// not kept for a later call.
					Memory.ReleaseComObject(this.SAPdata);
					Memory.ReleaseComObject(this.SAPParams);
				}
			}
			catch (Exception ex)
			{
				this.AfterUpdateInternal(false);
				throw new UDOException(ex.Message, ex);
			}
			return 0;
		}

		protected int ReplaceExchangeManagerToDI(string key)
		{
			CylaLia.BaseLayer.DI.CompanyService companyService = ConnectionHolder.GetCompany(this.Token).GetCompanyService();
			CylaLia.BaseLayer.DI.GeneralService generalService = companyService.GetGeneralService(this.UDOCode);
			CylaLia.BaseLayer.DI.GeneralDataParams generalDataParams = (generalService.GetDataInterface(CylaLia.BaseLayer.DI.GeneralServiceDataInterfaces.gsGeneralDataParams) as CylaLia.BaseLayer.DI.GeneralDataParams);
			try
			{
				if (this.DocumentType == UDOTypes.Document)
				{
					// Document keys go through Convert.ToInt32, so a non-numeric key throws
					// FormatException before any lookup.
					generalDataParams.SetProperty("DocEntry", Convert.ToInt32(key));
				}
				else
				{
					generalDataParams.SetProperty("Code", key);
				}
				// RaiseEvents is off while the managers are rebound and is set back to true only
				// at the end of the try block.
				this.RaiseEvents = false;
				this.SAPdata = generalService.GetByParams(generalDataParams);
				this.xml = this.SAPdata.ToXMLString();
				XDocument xDocument = XDocument.Parse(this.xml);
				// Header elements are the root's direct children whose names do not end in
				// "Collection". The collection elements hold child rows and are handled per child
				// below.
				IEnumerable<XElement> headerElements = from p in xDocument.Element(this.udoinformation.UdoName).Elements()
				where !p.Name.LocalName.EndsWith("Collection")
				select p;
				// Every header and child field is marked as changed before the data managers are
				// swapped.
				this.FieldDictionary.SetAllFieldsAsChanged();
				foreach (KeyValuePair<string, string> childEntry in this.ChildDictionary)
				{
					foreach (IUDOChildBean item in this.Childs[childEntry.Value].Childs)
					{
						(item as ChildBeans).FieldDictionary.SetAllFieldsAsChanged();
					}
				}
				this.FieldDictionary.DataManager = new ExchangeDIDataManager(this.TableName, headerElements);
				// Each ChildDictionary Key names the XML collection ("<Key>Collection") and the
				// manager's table. Each Value selects the entry in Childs.
				foreach (KeyValuePair<string, string> childEntry in this.ChildDictionary)
				{
					XElement collectionElement = xDocument.Descendants(childEntry.Key + "Collection").FirstOrDefault<XElement>();
					int rowIndex = 0;
					foreach (XElement rowElement in collectionElement.Elements())
					{
						// Row 0 binds to the child collection's own field dictionary. Later rows
						// bind to the bean at the same index in its Childs list.
						if (rowIndex == 0)
						{
							this.Childs[childEntry.Value].FieldDictionary.DataManager = new ExchangeDIDataManager(childEntry.Key, rowElement.Elements());
							this.Childs[childEntry.Value].FieldDictionary.DataManager.RowIndex = rowIndex;
							this.Childs[childEntry.Value].FieldDictionary.DataManager.NewRow = false;
						}
						else
						{
							List<IUDOChildBean> existingChilds = this.Childs[childEntry.Value].Childs;
							// When the list is too short, InternalAdd appends a bean, which is
							// read at rowIndex, bound with NewRow true and cleaned. For example, 2
							// existing beans and 4 XML rows add beans for rows 2 and 3.
							if (existingChilds.Count <= rowIndex)
							{
								this.Childs[childEntry.Value].InternalAdd();
								ChildBeans newChild = (this.Childs[childEntry.Value].Childs[rowIndex] as ChildBeans);
								newChild.FieldDictionary.DataManager = new ExchangeDIDataManager(childEntry.Key, rowElement.Elements());
								newChild.FieldDictionary.DataManager.NewRow = true;
								newChild.FieldDictionary.DataManager.RowIndex = rowIndex;
								newChild.FieldDictionary.Clean();
							}
							else
							{
								ChildBeans existingChild = (existingChilds[rowIndex] as ChildBeans);
								existingChild.FieldDictionary.DataManager = new ExchangeDIDataManager(childEntry.Key, rowElement.Elements());
								existingChild.FieldDictionary.DataManager.NewRow = false;
								existingChild.FieldDictionary.DataManager.RowIndex = rowIndex;
							}
						}
						rowIndex++;
					}
					// Beans beyond the last XML row get a clone of the collection's manager, their
					// own index and NewRow false. For example, 5 beans and 3 rows leave beans 3
					// and 4 on clones.
					List<IUDOChildBean> childList = this.Childs[childEntry.Value].Childs;
					int i = rowIndex;
					while (i < childList.Count)
					{
						ChildBeans remainingChild = childList[i] as ChildBeans;
						remainingChild.FieldDictionary.DataManager = (IExchangeDataManager)this.Childs[childEntry.Value].FieldDictionary.DataManager.Clone();
						remainingChild.FieldDictionary.DataManager.NewRow = false;
						remainingChild.FieldDictionary.DataManager.RowIndex = i;
						i++;
					}
				}
				// From here on the bean accepts Update, and Add returns -1.
				this.SupportedMethod = UDOBean.SupporteMethod.Update;
				this.RaiseEvents = true;
			}
			finally
			{
				// The loaded COM objects are released whether rebinding succeeded or threw.
				Memory.ReleaseComObject(this.SAPdata);
				Memory.ReleaseComObject(this.SAPParams);
				Memory.ReleaseComObject(generalService);
				Memory.ReleaseComObject(generalDataParams);
				Memory.ReleaseComObject(companyService);
			}
			return 0;
		}
	}
}
