/*
 * Wraps an SAP DI API TranslationsInUserLanguages COM object behind the
 * BaseLayer.DI.TranslationsInUserLanguages interface. Properties read and write straight through
 * to the wrapped object. Add and SetCurrentLine call the COM method, then pass the object and the
 * method name to the inherited Execute. UserFields is wrapped once, on first access, and recorded
 * in disposables. DisposeImp releases the COM object and clears the reference that every other
 * member reads.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP.Wrapper;

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TranslationsInUserLanguages))]
    internal class TranslationsInUserLanguagesSap : BaseCom.BaseCOMBridge, BaseLayer.DI.TranslationsInUserLanguages
    {
        private SAPbobsCOM.TranslationsInUserLanguages translationsinuserlanguages;
        string token;
        private BaseLayer.DI.UserFields userfields;

        public SAPbobsCOM.TranslationsInUserLanguages OriginalSapObject
        {
            get => translationsinuserlanguages;

            private set => translationsinuserlanguages = value;
        }

        public TranslationsInUserLanguagesSap(SAPbobsCOM.TranslationsInUserLanguages __translationsinuserlanguages)
        {
            translationsinuserlanguages = __translationsinuserlanguages;
        }

        public string Token
        {
            get => token;
            set => token = value;
        }

        public int Count => translationsinuserlanguages.Count;

        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built once and cached, so later reads return the same instance.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(translationsinuserlanguages.UserFields, this);
                    // The descriptor pairs the cached wrapper with a delegate that reads
                    // UserFields again from the object currently held in the field.
                    disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => translationsinuserlanguages.UserFields, NameProperty = "UserFields" });
                }

                return userfields;
            }
        }

        public int KeyFromHeaderTable => translationsinuserlanguages.KeyFromHeaderTable;

        public int LanguageCodeOfUserLanguage
        {
            get => translationsinuserlanguages.LanguageCodeOfUserLanguage;
            set => translationsinuserlanguages.LanguageCodeOfUserLanguage = value;
        }

        public string Translationscontent
        {
            get => translationsinuserlanguages.Translationscontent;
            set => translationsinuserlanguages.Translationscontent = value;
        }

        public void Add()
        {
            translationsinuserlanguages.Add();
            // Execute runs only after the COM call has returned without throwing.
            Execute(OriginalSapObject, nameof(Add));
        }

        public void SetCurrentLine(int LineNum)
        {
            translationsinuserlanguages.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, nameof(SetCurrentLine));
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, GetOriginalSapObject returns null.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return translationsinuserlanguages;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Through dynamic, the conversion of newObject to the COM type is checked at run time,
            // not compile time.
            translationsinuserlanguages = (dynamic)newObject;
        }
        
    }
}
