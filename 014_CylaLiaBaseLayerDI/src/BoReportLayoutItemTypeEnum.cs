    /*
     * Report layout item kinds numbered 0 to 9. Page header through page footer take 0 to 6 in
     * declaration order, and text, picture and user fields take 7 to 9.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoReportLayoutItemTypeEnum
        {
            rlitPageHeader = 0,
            rlitStartOfReport = 1,
            rlitRepetitiveAreaHeader = 2,
            rlitRepetitiveArea = 3,
            rlitRepetitiveAreaFooter = 4,
            rlitEndOfReport = 5,
            rlitPageFooter = 6,
            rlitTextField = 7,
            rlitPictureField = 8,
            rlitUserField = 9,
        }
    }
