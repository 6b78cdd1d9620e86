/*
 * Holds the fields of one record as FieldRepresentation objects keyed by database property name,
 * all pointed by InitFields and the DataManager setter at one IExchangeDataManager. Fields come
 * from a default system set chosen by header/line and document/other, from a caller's list, or
 * from UDS declarations. InitFields hooks each field's change events so they are re-raised from
 * this dictionary, and seeds an ExchangeDIDataManager with one XML element per field holding its
 * default. SaveValues writes fields out through their managers and then resets the change flags of
 * non-UDS fields; Clear unhooks the events before emptying the map.
 */
using CylaLia.Core2.DI.Attributes;
using CylaLia.Core2.Enumerators;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace CylaLia.Core2.Beans.Structures
{
    public class FieldDictionary
    {
        /// <summary>
        /// Leaves DataManager null until it is assigned or InitFields runs, so IsNewRow and
        /// SaveValues cannot be used before then.
        /// </summary>
        public FieldDictionary()
        {
            dictionary = new Dictionary<string, FieldRepresentation>();
    }

        /// <summary>
        /// Lazy projection over the live map; it reflects fields added after it is obtained.
        /// </summary>
        public IEnumerable<FieldInformation> GetFieldInformations => dictionary.Values.Select(p => p.FieldInformation);

        public FieldDictionary(UDOTypes typefUdo, bool header)
        {
            dictionary = new Dictionary<string, FieldRepresentation>();

            InitializeDefaultFields(typefUdo, header);
        }

        /// <summary>
        /// Uses the given list in place of the default system fields; an empty list still creates a
        /// data manager with no elements.
        /// </summary>
        public FieldDictionary(UDOTypes typefUdo, bool header, List<FieldInformation> initialFields)
        {
            dictionary = new Dictionary<string, FieldRepresentation>();

            InitFields(initialFields);
        }

        public bool HasChanges => dictionary.Values.Where(p => p.IsValueChanged).Any();

        /// <summary>
        /// Inside this namespace the unqualified handler types resolve to the Beans.Structures
        /// delegates, not System.ComponentModel, which is why ValueChanging can carry an out cancel
        /// flag.
        /// </summary>
        internal event PropertyChangedEventHandler ValueChanged;

        internal event PropertyChangingEventHandler ValueChanging;

        /// <summary>
        /// Check is value changed for fieldName
        /// </summary>
        /// <param name="fieldName">PoPerty Name of the FIeld</param>
        /// <returns>Found Field Change or false if No key was found</returns>
        public bool IsValueChanged(string fieldName)
        {
            bool result;
            // An unknown field name reports false instead of throwing.
            if (dictionary.ContainsKey(fieldName))
                result = dictionary[fieldName].IsValueChanged;
            else
                result = false;
            return result;
        }

        public bool IsNewRow() => DataManager.NewRow;

        /// <summary>
        /// Load all Values from underlying Data source
        /// </summary>
        /// <param name="includeUDS"></param>
        public void GetAllValuesFromUnderlyingDataSource(bool includeUDS = false)
        {
            // UDS fields are skipped unless includeUDS is true; all other fields are always
            // included.
            var list = dictionary.Where(p => !p.Value.FieldInformation.IsUDS || includeUDS);
            foreach (KeyValuePair<string, FieldRepresentation> field in list)
            {
                // The value is only read and discarded, so whatever loading happens takes place
                // inside the FieldRepresentation.Value getter.
                var val = field.Value.Value;
            }
        }

        internal void SetAllFieldsAsChanged()
        {
            // Marks only fields that are database fields or UDFs and are named Series or start
            // with "U_": "U_Amount" is flagged, "DocNum" is not.
            foreach (var field in dictionary.Where(p => (p.Value.DatabaseField || p.Value.FieldInformation.IsUDF)
                 && ((p.Value.FieldInformation.DatabasePropertyName == "Series") ||
                                p.Value.FieldInformation.DatabasePropertyName.StartsWith("U_"))))
            {
                {
                    field.Value.IsValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Set Value to field without handling it.
        /// </summary>
        /// <remarks>First be sure to add field by InitFields()</remarks>
        /// <param name="PropertyName"></param>
        /// <param name="value"></param>
        public void SetValueWithoutHandling(string PropertyName, object value)
        {
            // Unknown names throw KeyNotFoundException rather than adding a field.
            if (!dictionary.ContainsKey(PropertyName)) throw new KeyNotFoundException();

            dictionary[PropertyName].SetValueWithoutValidation(value);
        }

        /// <summary>
        /// Save values to Underlying datasource
        /// </summary>
        /// <returns>Indicator if save do somethink</returns>
        public bool SaveValues()
        {
            var retVal = false;

            // A new row writes every non-UDS field that is not a system field, plus Series,
            // whether or not it changed; an existing row writes only changed non-UDS, non-system
            // fields, so Series is never written on update.
            if (DataManager.NewRow)
            {
                foreach (FieldRepresentation field in dictionary.Values.Where(p => !p.FieldInformation.IsUDS && (!p.FieldInformation.IsSystem || (p.FieldInformation.DatabasePropertyName == "Series"))))
                {
                    retVal = true;

                    // Each field writes through its own manager, which the DataManager setter and
                    // InitFields keep equal to this dictionary's.
                    field.ExchangeDataManager.SetDataToDbDataSource(field);
                }
            }
            else
            {
                foreach (FieldRepresentation field in dictionary.Values.Where(p => p.IsValueChanged && !p.FieldInformation.IsUDS && !p.FieldInformation.IsSystem))
                {
                    retVal = true;

                    field.ExchangeDataManager.SetDataToDbDataSource(field);
                }
            }

            // Clears change flags only on non-UDS fields; UDS fields keep theirs after a save.
            Reset(false);
            // True when at least one field was written.
            return retVal;
        }

        /// <summary>
        /// Keyed by DatabasePropertyName for InitFields and by PropertyName for InitUdsFields; both
        /// use Add, so a repeated key throws ArgumentException.
        /// </summary>
        private Dictionary<string, FieldRepresentation> dictionary;
        private IExchangeDataManager _dataManager;

        /// <summary>
        /// Read only when InitFields creates the ExchangeDIDataManager, so it has to be set before
        /// that call to reach the manager.
        /// </summary>
        internal string TableName { get; set; }

        internal IExchangeDataManager DataManager
        {
            get
            {
                return _dataManager;
            }
            set
            {
                // Pushes the new manager to every field already present; fields added later get it
                // from InitFields or InitUdsFields.
                _dataManager = value;

                foreach (FieldRepresentation @field in dictionary.Values)
                {
                    @field.ExchangeDataManager = value;
                }
            }
        }

        public FieldRepresentation this[string key]
        {
            get
            {
                // A missing key throws KeyNotFoundException.
                return dictionary[key];
            }

            set
            {
                // Stores the given object as is, without the event hookup and DataManager
                // assignment that InitFields performs.
                dictionary[key] = value;
            }
        }

        public ICollection<string> Keys
        {
            get
            {
                return dictionary.Keys;
            }
        }

        public ICollection<FieldRepresentation> Values
        {
            get
            {
                return dictionary.Values;
            }
        }

        public int Count
        {
            get
            {
                return dictionary.Count;
            }
        }

        /// <summary>
        /// The class implements no collection interface; this public method is what lets foreach
        /// iterate it by pattern.
        /// </summary>
        public IEnumerator<KeyValuePair<string, FieldRepresentation>> GetEnumerator()
        {
            var enumerator = dictionary.GetEnumerator();
            return enumerator;
        }

        public bool ContainsKey(string DbPropertyName)
        {
            var result = dictionary.ContainsKey(DbPropertyName);
            return result;
        }

        public bool ContainsKeyIgnoreCase(string DbPropertyName)
        {
            // Upper-cases both sides with the current culture, whereas GetbyKeyIgnoreCase compares
            // with the invariant culture.
            var result = dictionary.Keys.Select(p => p.ToUpper()).Contains(DbPropertyName.ToUpper());
            return result;
        }

        public FieldRepresentation GetbyKeyIgnoreCase(string DbPropertyName)
        {
            // Returns the first case-insensitive match in dictionary order; with no match the key
            // is null and the indexer throws ArgumentNullException.
            var key = dictionary.Keys.FirstOrDefault(p => p.Equals(DbPropertyName, StringComparison.InvariantCultureIgnoreCase));
            var result = this[key];
            return result;
        }

        #region initFields

        /// <summary>
        /// Builds the system fields: 17 for a document header, 12 for another header, 5 for
        /// document lines and 4 for other lines, then registers them through InitFields.
        /// </summary>
        private void InitializeDefaultFields(UDOTypes typefUdo, bool Header)
        {
            var fields = new List<FieldInformation>();

            //Base
            fields.Add(new FieldInformation(FieldSubTypes.String) { DatabasePropertyName = "Object", FieldType = typeof(String), IsUDF = false, IsSystem = true });
            // Object and LogInst have no default, so they are seeded as nil elements.
            fields.Add(new FieldInformation(FieldSubTypes.Int) { DatabasePropertyName = "LogInst", FieldType = typeof(Int32), IsSystem = true, IsUDF = false });

            if (Header)
            {
                // Header fields share DocEntry, Canceled, the audit user and data source, and the
                // create/update date and time fields.
                fields.Add(new FieldInformation(FieldSubTypes.Int) { DatabasePropertyName = "DocEntry", DefaultValue = 0, IsSystem = true, FieldType = typeof(Int32), IsUDF = false });
                // An enum-typed field; getValue turns its default into text through EnumType.
                fields.Add(new FieldInformation(FieldSubTypes.String) { DatabasePropertyName = "Canceled", DefaultValue = YesNoType.No, FieldType = typeof(YesNoType), IsUDF = false, IsSystem = true });

                //Audit (a new record's user 0 and dates MinValue: not set, written as nil)
                fields.Add(new FieldInformation(FieldSubTypes.Int) { DatabasePropertyName = "UserSign", DefaultValue = 0, FieldType = typeof(Int32), IsUDF = false, IsSystem = true });
                fields.Add(new FieldInformation(FieldSubTypes.String) { DatabasePropertyName = "DataSource", FieldType = typeof(String), IsUDF = false, IsSystem = true });

                // MinValue is not null, so these defaults go through getValue: a Time field
                // becomes "0" and a Date field its yyyyMMdd digits.
                fields.Add(new FieldInformation(FieldSubTypes.Time) { DatabasePropertyName = "CreateTime", DefaultValue = DateTime.MinValue, FieldType = typeof(DateTime), IsUDF = false, IsSystem = true });
                fields.Add(new FieldInformation(FieldSubTypes.Date) { DatabasePropertyName = "CreateDate", DefaultValue = DateTime.MinValue, FieldType = typeof(DateTime), IsUDF = false, IsSystem = true });
                fields.Add(new FieldInformation(FieldSubTypes.Time) { DatabasePropertyName = "UpdateTime", DefaultValue = DateTime.MinValue, FieldType = typeof(DateTime), IsUDF = false, IsSystem = true });
                fields.Add(new FieldInformation(FieldSubTypes.Date) { DatabasePropertyName = "UpdateDate", DefaultValue = DateTime.MinValue, FieldType = typeof(DateTime), IsUDF = false, IsSystem = true });

                //Documents
                if (UDOTypes.Document == typefUdo)
                {
                    fields.Add(new FieldInformation(FieldSubTypes.Int) { DatabasePropertyName = "Instance", FieldType = typeof(Int32), IsUDF = false, IsSystem = true });
                    fields.Add(new FieldInformation(FieldSubTypes.Int) { DatabasePropertyName = "DocNum", FieldType = typeof(Int32), IsUDF = false, IsSystem = true, IsUDS = false });
                    // Series is the only system field SaveValues writes, and then only for new
                    // rows.
                    fields.Add(new FieldInformation(FieldSubTypes.Int) { DatabasePropertyName = "Series", DefaultValue = 0, FieldType = typeof(Int32), IsUDF = false, IsSystem = true, IsUDS = false });
                    fields.Add(new FieldInformation(FieldSubTypes.Int) { DatabasePropertyName = "Period", FieldType = typeof(Int32), IsUDF = false, IsSystem = true, IsUDS = false });
                    fields.Add(new FieldInformation(FieldSubTypes.String) { DatabasePropertyName = "Handwrtten", FieldType = typeof(String), IsUDF = false, IsSystem = true, IsUDS = false });
                    fields.Add(new FieldInformation(FieldSubTypes.String) { DatabasePropertyName = "Transfered", FieldType = typeof(String), IsUDF = false, IsSystem = true, IsUDS = false });
                    fields.Add(new FieldInformation(FieldSubTypes.String) { DatabasePropertyName = "Status", FieldType = typeof(String), IsUDF = false, IsSystem = true, IsUDS = false });
                }
                else
                {
                    // Code and Name are not system fields on non-document headers, so SaveValues
                    // writes them.
                    fields.Add(new FieldInformation(FieldSubTypes.String) { DatabasePropertyName = "Code", FieldType = typeof(String), IsUDF = false, IsSystem = false, IsUDS = false });
                    fields.Add(new FieldInformation(FieldSubTypes.String) { DatabasePropertyName = "Name", FieldType = typeof(String), IsUDF = false, IsSystem = false });
                }
            }
            else
            {
                // Line records carry LineId in place of the header fields, plus VisOrder and
                // DocEntry for documents or Code otherwise.
                fields.Add(new FieldInformation(FieldSubTypes.Int) { DatabasePropertyName = "LineId", FieldType = typeof(Int32), IsUDF = false, IsSystem = true, IsUDS = false });
                if (UDOTypes.Document == typefUdo)
                {
                    fields.Add(new FieldInformation(FieldSubTypes.Int) { DatabasePropertyName = "VisOrder", FieldType = typeof(Int32), IsUDF = false, IsSystem = true, IsUDS = false });
                    fields.Add(new FieldInformation(FieldSubTypes.Int) { DatabasePropertyName = "DocEntry", FieldType = typeof(Int32), IsUDF = false, IsSystem = true, IsUDS = false });
                }
                else
                {
                    // Unlike the header Code, this line Code is a system field and is not saved.
                    fields.Add(new FieldInformation(FieldSubTypes.String) { DatabasePropertyName = "Code", FieldType = typeof(String), IsUDF = false, IsSystem = true, IsUDS = false });
                }
            }

            InitFields(fields);
        }

        internal void InitFields(IEnumerable<FieldInformation> finto)
        {
            foreach (FieldInformation columnInformation in finto)
            {
                var fr = new FieldRepresentation(columnInformation);

                // DataManager may still be null here; the setter below then propagates the created
                // manager to these fields.
                fr.ExchangeDataManager = DataManager;
                fr.ValueChanged += new CylaLia.Core2.Beans.Structures.PropertyChangedEventHandler(field_ValueChanged);
                fr.ValueChanging += new CylaLia.Core2.Beans.Structures.PropertyChangingEventHandler(field_ValueChanging);

                // Keyed by DatabasePropertyName; a name already present throws ArgumentException
                // and stops the loop part-way.
                dictionary.Add(columnInformation.DatabasePropertyName, fr);
            }

            // With no manager, the seed list covers every field now in the dictionary, not only
            // the ones just added.
            if (DataManager == null)
            {
                var exchDataList = new List<XElement>();
                foreach (var field in dictionary)
                {
                    if (field.Value.FieldInformation.DefaultValue == null)
                    {
                        // A null default is written as an empty element marked nil="true"; any
                        // other default becomes element text via getValue.
                        exchDataList.Add(new XElement(field.Key, new XAttribute("nil", true)));
                    }
                    else
                    {
                        exchDataList.Add(new XElement(field.Key, getValue(field.Value.FieldInformation)));
                    }
                }
                // Assigning through the property also sets ExchangeDataManager on every field.
                DataManager = new ExchangeDIDataManager(TableName, exchDataList);
            }
            else
            {
                // Matches only the exact ExchangeDIDataManager type, not subclasses; other
                // managers get no seed elements.
                if (DataManager.GetType() == typeof(ExchangeDIDataManager))
                {
                    var exchDataList = new List<XElement>();

                    foreach (var field in finto)
                    {
                        if (field.DefaultValue == null)
                        {
                            exchDataList.Add(new XElement(field.DatabasePropertyName, new XAttribute("nil", true)));
                        }
                        else
                        {
                            exchDataList.Add(new XElement(field.DatabasePropertyName, getValue(field)));
                        }
                    }
                    // Appends elements for the newly added fields only; XElement does not override
                    // Equals, so Union keeps elements with repeated names.
                    DataManager.DBDataSource = (DataManager.DBDataSource as IEnumerable<XElement>).Union(exchDataList);
                }
            }
        }

        /// <summary>
        /// Converts a field's default into the text form used in the seed XML, choosing the branch
        /// by FieldType.
        /// </summary>
        private string getValue(FieldInformation field)
        {
            string result = "";
            if (field.FieldType == typeof(string))
            {
                result = field.DefaultValue;
            }
            else if (field.FieldType == typeof(double))
            {
                // Invariant culture keeps the decimal point, so 1.5 becomes "1.5" in any locale.
                result = Convert.ToString(field.DefaultValue, System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (field.FieldType == typeof(TimeSpan))
            {
                var val = (TimeSpan)field.DefaultValue;
                // Whole seconds with the fraction truncated: 1 hour 30 minutes becomes "5400".
                var intTime = (int)val.TotalSeconds;

                result = intTime.ToString();
            }
            else if (field.FieldType == typeof(System.DateTime))
            {
                var val = (DateTime)field.DefaultValue;
                if (field.SubType == FieldSubTypes.Date)
                {
                    // Date subtypes are written as yyyyMMdd digits.
                    result = val.ToString("yyyyMMdd");
                }
                else
                {
                    int i_time = 0;
                    // Other DateTime subtypes become hour*100+minute with seconds dropped: 14:35
                    // gives 1435, 9:05 gives 905, and MinValue gives 0.
                    i_time = ((val.Hour * 100) + val.Minute);
                    result = i_time.ToString();
                }
            }
            else if (field.FieldType == typeof(int))
            {
                result = field.DefaultValue.ToString();
            }
            else if (field.FieldType.IsEnum)
            {
                // The enum default is converted to int before EnumType.getString renders it.
                result = field.EnumType.getString(Convert.ChangeType(field.DefaultValue, typeof(int)));
            }
            else
            {
                // Any other type seeds an empty string.
                result = "";
            }
            return result;
        }

        /// <summary>
        /// UDS fields are keyed by PropertyName and, unlike InitFields, add no seed elements to the
        /// data source.
        /// </summary>
        internal void InitUdsFields(IEnumerable<UDSDeclaration> fieldList)
        {
            foreach (UDSDeclaration udsDeclr in fieldList)
            {
                var fr = new FieldRepresentation(udsDeclr);

                fr.ExchangeDataManager = DataManager;
                fr.ValueChanged += new Beans.Structures.PropertyChangedEventHandler(field_ValueChanged);
                fr.ValueChanging += new Beans.Structures.PropertyChangingEventHandler(field_ValueChanging);

                dictionary.Add(udsDeclr.PropertyName, fr);
            }
        }

        /// <summary>
        /// Cancel defaults to false when nobody listens; with several listeners, the out value from
        /// the last one invoked is the one returned.
        /// </summary>
        private void field_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;

            if (ValueChanging != null)
            {
                // Re-raised with this dictionary as sender, so listeners see the container and not
                // the individual field.
                ValueChanging(this, eventArgs, out canel);
            }
        }

        private void field_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (ValueChanged != null)
            {
                // Re-raised with this dictionary as sender, mirroring field_ValueChanging.
                ValueChanged(this, eventArgs);
            }
        }

        #endregion initFields

        #region ICollection

        public void Clear()
        {
            foreach (KeyValuePair<string, FieldRepresentation> field in dictionary)
            {
                // Removing with a fresh delegate works because delegates with the same target and
                // method compare equal.
                field.Value.ValueChanged -= new PropertyChangedEventHandler(field_ValueChanged);
                field.Value.ValueChanging -= new PropertyChangingEventHandler(field_ValueChanging);
            }
            // Only the field map is emptied; DataManager and its seeded data source are left as
            // they are.
            dictionary.Clear();
        }

        /// <summary>
        /// Clean all fields.
        /// </summary>
        public void Clean()
        {
            // Calls Clean on each field; change flags are handled separately by Reset.
            foreach (var field in Values)
            {
                field.Clean();
            }
        }

        /// <summary>
        /// Reset all changes.
        /// </summary>
        public void Reset()
        {
            // Resets change tracking on every field, UDS and non-UDS alike.
            foreach (var field in Values)
            {
                field.ResetChangeMechanism();
            }
        }

        /// <summary>
        /// Reset all changes.
        /// </summary>
        /// <param name="userDataSources">Indicator if clear UDSes or not</param>
        public void Reset(bool userDataSources)
        {
            // Selects only fields whose IsUDS equals the flag, so Reset(true) resets UDS fields
            // alone and Reset(false), as used by SaveValues, resets all the others.
            foreach (var field in Values.Where(p => p.FieldInformation.IsUDS == userDataSources))
            {
                field.ResetChangeMechanism();
            }
        }

        #endregion ICollection
    }
}
