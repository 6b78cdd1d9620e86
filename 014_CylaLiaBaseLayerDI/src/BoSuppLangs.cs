    /*
     * Language codes as explicit integers from 0 to 42, with ln_Null as 0 and so the default
     * value.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSuppLangs
        {
            ln_Null = 0,
            ln_Hebrew = 1,
            ln_Spanish_Ar = 2,
            ln_English = 3,
            /// <summary>
            /// No member has the value 4, so the numbering jumps from ln_English at 3 to ln_Polish
            /// at 5.
            /// </summary>
            ln_Polish = 5,
            ln_English_Sg = 6,
            ln_Spanish_Pa = 7,
            ln_English_Gb = 8,
            ln_German = 9,
            ln_Serbian = 10,
            ln_Danish = 11,
            ln_Norwegian = 12,
            ln_Italian = 13,
            ln_Hungarian = 14,
            ln_Chinese = 15,
            ln_Dutch = 16,
            ln_Finnish = 17,
            ln_Greek = 18,
            ln_Portuguese = 19,
            ln_Swedish = 20,
            ln_English_Cy = 21,
            ln_French = 22,
            ln_Spanish = 23,
            ln_Russian = 24,
            ln_Spanish_La = 25,
            ln_Czech_Cz = 26,
            ln_Slovak_Sk = 27,
            ln_Korean_Kr = 28,
            ln_Portuguese_Br = 29,
            ln_Japanese_Jp = 30,
            ln_Turkish_Tr = 31,
            ln_Arabic = 32,
            ln_Ukrainian = 33,
            /// <summary>
            /// The value 34 is skipped too. Some languages appear twice under different names and
            /// values, such as ln_Czech_Cz (26) and ln_Czech (37), so a comparison against one of
            /// them never matches the other.
            /// </summary>
            ln_TrdtnlChinese_Hk = 35,
            ln_Chinese_Tradit = 36,
            ln_Czech = 37,
            ln_Japanese = 38,
            ln_Korean = 39,
            ln_Serbia = 40,
            ln_Slovak = 41,
            ln_Turkish = 42,
        }
    }
