    /*
     * Ten series groups numbered 1 to 10. There is no member for 0, so default(BoSeriesGroupEnum)
     * names no group.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSeriesGroupEnum
        {
            sg_Group1 = 1,
            sg_Group2 = 2,
            sg_Group3 = 3,
            sg_Group4 = 4,
            sg_Group5 = 5,
            sg_Group6 = 6,
            sg_Group7 = 7,
            sg_Group8 = 8,
            sg_Group9 = 9,
            sg_Group10 = 10,
        }
    }
