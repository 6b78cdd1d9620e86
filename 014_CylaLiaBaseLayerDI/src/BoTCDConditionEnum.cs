    /*
     * Condition kinds numbered contiguously from 0 to 20, with tcdcNone as 0 and so the default.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoTCDConditionEnum
        {
            tcdcNone = 0,
            tcdcFederalTaxID = 1,
            tcdcShipToAddress = 2,
            tcdcShipToStreePOBox = 3,
            tcdcShipToCity = 4,
            tcdcShipToZipCode = 5,
            tcdcShipToCounty = 6,
            tcdcShipToState = 7,
            tcdcShipToCountry = 8,
            /// <summary>
            /// Item and partner conditions continue from 9, and the list ends with tcdcUDF at 19
            /// and tcdcBranchNumber at 20. Every value is written out, so adding a member in the
            /// middle would not renumber the others.
            /// </summary>
            tcdcItem = 9,
            tcdcItemGroup = 10,
            tcdcBusinessPartner = 11,
            tcdcCustomerGroup = 12,
            tcdcVendorGroup = 13,
            tcdcWarehouse = 14,
            tcdcGLAccount = 15,
            tcdcCustomerEquTax = 16,
            tcdcTaxStatus = 17,
            tcdcFreight = 18,
            tcdcUDF = 19,
            tcdcBranchNumber = 20,
        }
    }
