/*
 * Wraps an SAP Business One COM Attachments2_Lines object behind the Attachments2_Lines interface.
 * Most properties read or write the held COM object directly, and Override converts between the
 * two BoYesNoEnum types. Add and SetCurrentLine call the COM method first and then pass the raw
 * object and the method name to Execute. UserFields is wrapped on first access and recorded in
 * disposables. DisposeImp releases the held COM object and clears it.
 */
using CylaLia.BaseLayer.DI;

using CylaLia.BaseLayer;
using System;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute links this class to the COM type SAPbobsCOM.Attachments2_Lines.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.Attachments2_Lines))]
    internal class Attachments2_LinesSap : BaseCOMBridge, Attachments2_Lines
    {
        #region "Properties"

        #region "SAP HANDLER"
        /// <summary>
        /// The constructor, SetOriginalSapObject and DisposeImp set this field, and every
        /// forwarding member reads it.
        /// </summary>
        private SAPbobsCOM.Attachments2_Lines attachments2_lines;
        public SAPbobsCOM.Attachments2_Lines OriginalSapObject
        {
            get { return attachments2_lines; }
            private set { attachments2_lines = value; }
        }
        #endregion
        public Attachments2_LinesSap(SAPbobsCOM.Attachments2_Lines __attachments2_lines)
        {
            attachments2_lines = __attachments2_lines;
        }
        /// <summary>
        /// Token is only stored; no member of this class reads it.
        /// </summary>
        string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
        public int Count
        {
            get
            {
                return attachments2_lines.Count;
            }
        }
        UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                // Casting to object makes this a plain reference check, so no overloaded ==
                // operator is used.
                if ((object)userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(attachments2_lines.UserFields, this);
                    // The descriptor pairs the wrapper with a lambda that re-reads the current COM
                    // UserFields and the property name, and adds it to the base class's
                    // disposables list.
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => attachments2_lines.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public string SourcePath
        {
            get
            {
                return attachments2_lines.SourcePath;
            }
            set
            {
                attachments2_lines.SourcePath = value;
            }
        }

        public string FileName
        {
            get
            {
                return attachments2_lines.FileName;
            }
            set
            {
                attachments2_lines.FileName = value;
            }
        }

        public string FileExtension
        {
            get
            {
                return attachments2_lines.FileExtension;
            }
            set
            {
                attachments2_lines.FileExtension = value;
            }
        }

        public DateTime AttachmentDate
        {
            get
            {
                // This property is read-only and casts the COM value to DateTime.
                return (DateTime)attachments2_lines.AttachmentDate;
            }
        }

        public int UserID
        {
            get
            {
                return (int)attachments2_lines.UserID;
            }
        }

        public BoYesNoEnum Override
        {
            get
            {
                // ConvertEnum maps the COM enum to the wrapper enum here, and the setter maps it
                // back the other way.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(attachments2_lines.Override);
            }
            set
            {

                attachments2_lines.Override = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string FreeText
        {
            get
            {
                return attachments2_lines.FreeText;
            }
            set
            {
                attachments2_lines.FreeText = value;
            }
        }

        #endregion "Properties"

        #region "Methods"

        public void Add()
        {
            attachments2_lines.Add();
            // Execute runs only after the COM Add call returns.
            Execute(OriginalSapObject, "Add");
        }

        public void SetCurrentLine(int LineNum)
        {
            attachments2_lines.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        #endregion "Methods"

        #region "IBaseCOMBridge Implementation"

        public override void DisposeImp()
        {
            // The private setter clears the field after the release, so GetOriginalSapObject then
            // returns null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return attachments2_lines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not an Attachments2_Lines.
            attachments2_lines = (SAPbobsCOM.Attachments2_Lines)newObject;
        }
        #endregion "IBaseCOMBridge Implementation"
    }
}
