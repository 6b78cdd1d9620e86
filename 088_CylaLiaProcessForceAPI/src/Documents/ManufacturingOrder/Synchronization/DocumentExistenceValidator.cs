using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Synchronization
{
    /// <summary>
    /// Checks the single manufacturing order entry fixed at construction.
    /// </summary>
    internal class DocumentExistenceValidator
    {
        int morDocEntry;

        public DocumentExistenceValidator(int morDocEntry)
        {
            this.morDocEntry=morDocEntry;
        }

        /// <summary>
        /// Validates if document exists in the database (SQL).
        /// </summary>
        /// <param name="Token">Current Company token.</param>
        /// <returns>If validation failed returns status lower then zero:<br></br> 
        /// -100 if docEntry is less than or equal to 0,<br></br> 
        /// -200 if document Entry doesn't exist</returns>
        public int Validate(string Token)
        {
            // Rejected before any query, so the database is never touched for entries of 0 or
            // below.
            if (morDocEntry <= 0)
            {
                return -100;

            }
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_OMOR";
            queryManager.SetSimpleResultFields("DocEntry");
            queryManager.SetSimpleWhereFields("DocEntry");
            try
            {
                // The entry is passed as a parameter rather than built into the query text. The
                // recordset is disposed before either result is returned.
                using (var morRS = queryManager.ExecuteSimpleParameters(Token, new object[] { morDocEntry }))
                {
                    if (morRS.RecordCount == 0)
                    {
                        return -200;
                    }
                }
            }
            catch (System.Exception e)
            {
                // Only query failures are thrown, wrapped with the cause kept. Missing or invalid
                // entries come back as -100 or -200 codes instead.
                throw new DocumentExistingException("Validation failure.", e);
            }
            // 0 means the row was found.
            return 0;
        }
    }
}
