/*
 * Turns a form definition XML into an open SAP Business One UI form and hands it to a subclass for
 * setup. Each LoadForm variant reads the XML from the path given to SetPathToFormXML or from a
 * string. It hides the form, appends a marker item, gives the form a unique uid from a shared
 * counter, gets a translated copy through Translation.GetTranslatedForm, and sends the result with
 * LoadBatchActions. The opened form is then found by its type, passed to FolderInitializer and the
 * abstract InitializeForm, and registered with FormResizer on a background task. Static
 * dictionaries and flags are shared by all instances, so original sizes, active items and
 * translations learned on one load are reused by later loads of the same form type.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.UI.Resizing;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using CylaLia.Core.Translations;
using CylaLia.Core.Connection;
using PostSharp.Extensibility;
using log = PostSharp.Patterns.Diagnostics;
namespace CylaLia.Core.UI.Forms
{
    /// <summary>
    /// Multicasts the PostSharp logging aspect onto types matching CylaLia.Core.UI.Forms.* and
    /// their members of any visibility, so the methods here are traced without explicit logging
    /// calls.
    /// </summary>
    [log::Log(AttributeTargetTypes = "CylaLia.Core.UI.Forms.*", AttributeTargetTypeAttributes = MulticastAttributes.Public | MulticastAttributes.AnyVisibility, AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.AnyVisibility)]
    public abstract class AbstractFormInitializer : IFormInitializer
    {
        public static bool DisableResize = false;
        /// <summary>
        /// When true, UpdateFormScale skips font-based scaling. Together with
        /// EnablePatchHeightScaler it decides whether the XML is returned unchanged or gets only
        /// the DPI height patch.
        /// </summary>
        public static bool DisableScaler = false;
        /// <summary>
        /// Only read when DisableScaler is true. In that case UpdateFormScale applies
        /// UpdateFormPatchHeightScale instead of returning the XML as it is.
        /// </summary>
        public static bool EnablePatchHeightScaler = false;
        /// <summary>
        /// Holds the items the form should focus when it switches to add or find mode. These are
        /// taken from the ActiveItem element of the form XML on the first load of a form type.
        /// </summary>
        public class FormModeVisualChange
        {
            public string FormType { get; set; }
            public string GoToFindModeItemUID { get; set; }
            public string GoToAddModeItemUID { get; set; }
        }
        /// <summary>
        /// Uid of the form most recently built by this instance, including the counter suffix.
        /// FixXmlData writes it back into translated XML.
        /// </summary>
        protected string formUID;
        /// <summary>
        /// XPath locations inside the batch-action XML that the load methods read and rewrite. A
        /// missing node makes SelectSingleNode return null, and the .Value access that follows then
        /// throws.
        /// </summary>
        protected const string originalXmlWidthPath = "Application/forms/action/form/@width";
        protected const string originalXmlHeightPath = "Application/forms/action/form/@height";
        protected const string UIDPath = "Application/forms/action/form/@uid";
        protected const string formTypePath = "Application/forms/action/form/@FormType";
        protected const string clinetWidthPath = "Application/forms/action/form/@client_width";
        protected const string clientHeightPath = "Application/forms/action/form/@client_height";
        /// <summary>
        /// ActiveItem is captured into VisualBehaviour on the first load of a form type, and
        /// FixXmlData strips it from translated XML before sending.
        /// </summary>
        protected const string ActiveItemFormPath = "Application/forms/action/form/ActiveItem";
        protected const string ActiveItemFindFormPath = "Application/forms/action/form/ActiveItem/@FindDefaultItemUID";
        protected const string ActiveItemAddFormPath = "Application/forms/action/form/ActiveItem/@AddDefaultItemUID";
        protected const string FormVisiblePath = "Application/forms/action/form/@visible";
        protected const string formObjectTypePath = "Application/forms/action/form/@ObjectType";
        protected const string formTitlePath = "Application/forms/action/form/@title";
        /// <summary>
        /// Shared by all instances and every load variant. Each load appends the current value to
        /// the base uid and increments it, so two open copies of one form type get distinct uids.
        /// </summary>
        protected static int counter = 0;
        /// <summary>
        /// Keyed by form type. The first registration wins, because later loads check ContainsKey
        /// before adding.
        /// </summary>
        public static Dictionary<string, FormModeVisualChange> VisualBehaviour = new Dictionary<string, FormModeVisualChange>();
        /// <summary>
        /// Cache of translated form XML, keyed by form type and then by application language.
        /// LoadForm and LoadFormDisposable fill it, and UpdateFormXML rewrites entries with columns
        /// added at runtime.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> translations = new Dictionary<string, Dictionary<string, string>>();
        public class OriginalXmlDimension
        {
            /// <summary>
            /// Width and height pair stored in OriginalXmlDim.
            /// </summary>
            public int OriginalXmlWidth { get; set; }
            public int OriginalXmlHeight { get; set; }
            public OriginalXmlDimension(int width, int height)
            {
                OriginalXmlWidth = width;
                OriginalXmlHeight = height;
            }
        }
        /// <summary>
        /// Unscaled width and height from the XML, recorded only on the first LoadForm(string) of
        /// each form type.
        /// </summary>
        public static Dictionary<string, OriginalXmlDimension> OriginalXmlDim = new Dictionary<string, OriginalXmlDimension>();
        protected SAPbouiCOM.Application application;
        /// <summary>
        /// Must be set through SetPathToFormXML before any load that reads from file. It must also
        /// be set before GetFormObjectType or GetFormTitle is called when no document has been
        /// loaded yet.
        /// </summary>
        private string pathToFormXML;
        /// <summary>
        /// Replaced by every load. GetFormObjectType and GetFormTitle reuse it, so after a load
        /// they read the modified document rather than the file.
        /// </summary>
        private XmlDocument xmlDoc;
        /// <summary>
        /// True when LoadForm found a cached translation for the current language. Together with
        /// StoreXMLFile it decides whether UpdateFormXML runs.
        /// </summary>
        protected bool LoadedFromDictionary = false;
        protected bool StoreXMLFile = false;
        /// <summary>
        /// These defaults only hold until the first load. int.TryParse sets the out value to 0 when
        /// the attribute is not a number, and LoadForm then multiplies that value by scale.
        /// </summary>
        protected int originalXmlWidth = 400;
        protected int originalXmlHeight = 200;
        /// <summary>
        /// Font scale factor set by LoadForm(string) from the application font height and used by
        /// UpdateFormScale. LoadFormDisposable and the injection overloads leave it unchanged.
        /// </summary>
        protected float scale = 1f;
        /// <summary>
        /// When true, LoadForm(string) does not make the form visible and leaves that to the
        /// subclass.
        /// </summary>
        protected bool AutoHandleVisibility = false;
        /// <summary>
        /// Set by SetViewMode. Only the LoadForm(string) variant reads it, and it switches the form
        /// to view mode after InitializeForm.
        /// </summary>
        protected bool ViewModeFromLicense = false;
        /// <summary>
        /// Lazily filled caches for GetFormObjectType and GetFormTitle.
        /// </summary>
        string ObjectType = null;
        string Title = null;
        public AbstractFormInitializer(SAPbouiCOM.Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// Sets the form's visible attribute to "0" so the form is created hidden. The lowercase
        /// retry matches documents whose root element is lowercase; if neither path exists, the
        /// assignment throws.
        /// </summary>
        private void MakeNotVisible(ref XmlDocument doc)
        {
            XmlNode visibleAttribute = doc.SelectSingleNode(FormVisiblePath);
            if (visibleAttribute == null) visibleAttribute = doc.SelectSingleNode(FormVisiblePath.ToLower(CultureInfo.InvariantCulture));
            visibleAttribute.Value = "0";
        }
        public void SetViewMode()
        {
            ViewModeFromLicense = true;
        }
        /// <summary>
        /// Same as the XmlDocument overload, but for a LINQ to XML document. It hides the first
        /// element named form that has a visible attribute; if there is none, formNode is null and
        /// the call throws.
        /// </summary>
        private void MakeNotVisible(ref XDocument doc)
        {
            XElement formNode = doc.Descendants().FirstOrDefault(p => p.Name.LocalName == @"form" && p.Attribute("visible") != null);
            XAttribute visibleAttribute = formNode.Attribute("visible");
            visibleAttribute.Value = "0";
        }
        /// <summary>
        /// Appends a hidden 1 by 1 item with uid smarker to the form's items/action list, placed at
        /// the client_width and client_height values. For example, client_width 500 gives
        /// left="500". The client size attributes and the items/action node must exist, or the code
        /// throws.
        /// </summary>
        private void PutSizeMarker(ref XmlDocument doc)
        {
            string clientWidth = doc.SelectSingleNode(AbstractFormInitializer.clinetWidthPath).Value;
            string clientHeight = doc.SelectSingleNode(AbstractFormInitializer.clientHeightPath).Value;
            string items = "Application/forms/action/form/items/action";
            XElement newItem = new XElement("item");
            XmlNode itemsXmlNode = doc.SelectSingleNode(items);
            XmlNode newItemNode = doc.CreateNode(XmlNodeType.Element, "item", doc.NamespaceURI);
            XmlAttribute UIDAttribute = doc.CreateAttribute("uid");
            UIDAttribute.Value = "smarker";
            newItemNode.Attributes.Append(UIDAttribute);
            XmlAttribute leftAttribute = doc.CreateAttribute("left");
            leftAttribute.Value = clientWidth;
            newItemNode.Attributes.Append(leftAttribute);
            XmlAttribute topAttribute = doc.CreateAttribute("top");
            topAttribute.Value = clientHeight;
            newItemNode.Attributes.Append(topAttribute);
            XmlAttribute typeAttribute = doc.CreateAttribute("type");
            typeAttribute.Value = "4";
            newItemNode.Attributes.Append(typeAttribute);
            XmlAttribute widthAttribute = doc.CreateAttribute("width");
            widthAttribute.Value = "1";
            newItemNode.Attributes.Append(widthAttribute);
            XmlAttribute heightAttribute = doc.CreateAttribute("height");
            heightAttribute.Value = "1";
            newItemNode.Attributes.Append(heightAttribute);
            XmlAttribute visibleAttribute = doc.CreateAttribute("visible");
            visibleAttribute.Value = "0";
            newItemNode.Attributes.Append(visibleAttribute);
            itemsXmlNode.AppendChild(newItemNode);
        }
        
        /// <summary>
        /// Hook for subclasses to edit the raw XML. Only LoadForm(string) and LoadFormDisposable
        /// call it, and they do so before the form is hidden and the marker is added.
        /// </summary>
        protected virtual void ReplacePartOfXml(ref XmlDocument xmlDoc)
        {
        }
        /// <summary>
        /// Loads the form from xmlString, or from the file when xmlString is null, and returns the
        /// opened form.
        /// </summary>
        public virtual Form LoadForm(string xmlString = null)
        {
            xmlDoc = new XmlDocument();
            if (xmlString == null)
                xmlDoc.Load(pathToFormXML);
            else
                xmlDoc.LoadXml(xmlString);
            // The order matters: subclass edits come first, then hiding and the marker, so the
            // uid, type and sizes read below come from the final document.
            ReplacePartOfXml(ref xmlDoc);
            MakeNotVisible(ref xmlDoc);
            PutSizeMarker(ref xmlDoc);
            // Base uid before the counter suffix. It is passed to Translation.GetTranslatedForm
            // alongside the suffixed uid.
            string baseFormUID = xmlDoc.SelectSingleNode(UIDPath).Value;
            string formType = xmlDoc.SelectSingleNode(AbstractFormInitializer.formTypePath).Value;

            // TryParse leaves 0 in the field when the attribute is not numeric, and that 0 is what
            // gets recorded and scaled.
            int.TryParse(xmlDoc.SelectSingleNode(AbstractFormInitializer.originalXmlHeightPath).Value, out originalXmlHeight);
            int.TryParse(xmlDoc.SelectSingleNode(AbstractFormInitializer.originalXmlWidthPath).Value, out originalXmlWidth);
            // Records the unscaled size only on the first load of each form type; later loads do
            // not overwrite it.
            if (!OriginalXmlDim.ContainsKey(formType))
            {
                OriginalXmlDim.Add(formType, new OriginalXmlDimension(originalXmlWidth, originalXmlHeight));
            }
            // Font height 10 gives scale 1. Font height 12 gives 1.2, so a 400 by 200 form becomes
            // 480 by 240.
            scale = application.FontHeight / 10f;
            originalXmlWidth = (int)(originalXmlWidth * scale);
            originalXmlHeight = (int)(originalXmlHeight * scale);
            // With base uid ABC and counter 3, the form gets uid ABC3 and counter becomes 4. The
            // post-increment makes each load use a new value.
            xmlDoc.SelectSingleNode(UIDPath).Value = baseFormUID + counter++;
            formUID = xmlDoc.SelectSingleNode(UIDPath).Value;
            // The application language is the second key of the translation cache.
            var lang = application.Language.ToString();
            var formXML = string.Empty;
            Dictionary<string, string> langToFormXML = null;
            // Translation cache lookup. A hit for this language reuses the stored XML, a miss for
            // a known form type translates and adds the result, and an unknown form type goes to
            // the else branch.
            if (translations.TryGetValue(formType, out langToFormXML))
            {
                if (langToFormXML.TryGetValue(lang, out formXML))
                {
                    LoadedFromDictionary = true;
                }
                else
                {
                    // On this path the ActiveItem node stays in xmlDoc. FixXmlData removes it from
                    // the translated copy instead.
                    formXML = Translation.GetTranslatedForm(application.Language.ToString(), formUID, true, string.Empty, xmlDoc, baseFormUID);
                    langToFormXML.Add(lang, formXML);
                    LoadedFromDictionary = false;
                }

            }
            else
            {
                // Runs only on the first load of a form type. It captures the add and find default
                // item uids, then drops ActiveItem from the document before translation. If
                // ActiveItem exists but lacks either attribute, .Value on null throws.
                XmlNode activeItemNode = xmlDoc.SelectSingleNode(AbstractFormInitializer.ActiveItemFormPath);
                if (activeItemNode != null)
                {
                    XmlNode activeItemAdd = xmlDoc.SelectSingleNode(AbstractFormInitializer.ActiveItemAddFormPath);
                    XmlNode activeItemFind = xmlDoc.SelectSingleNode(AbstractFormInitializer.ActiveItemFindFormPath);
                    FormModeVisualChange formType1 = new FormModeVisualChange();
                    formType1.GoToAddModeItemUID = activeItemAdd.Value;
                    formType1.GoToFindModeItemUID = activeItemFind.Value;
                    if (!VisualBehaviour.ContainsKey(formType)) VisualBehaviour.Add(formType, formType1);
                    XmlNode parentNode = activeItemNode.ParentNode;
                    parentNode.RemoveChild(activeItemNode);
                }
                formXML = Translation.GetTranslatedForm(application.Language.ToString(), formUID, true, string.Empty, xmlDoc, baseFormUID);
                // An empty translation is not cached, so the next load of this form type runs this
                // branch again.
                if (!string.IsNullOrEmpty(formXML))
                {
                    translations.Add(formType, new Dictionary<string, string>());
                    translations[formType].Add(lang, formXML);
                    LoadedFromDictionary = false;
                }
            }

            // Cached XML carries the uid of the load that first produced it, and FixXmlData stamps
            // the current formUID into it. For example, a cache entry built as ABC0 is sent as
            // ABC5.
            string fixedXML = FixXmlData(formXML);

            try
            {
                // Without a translation, the hidden, marked and renamed xmlDoc itself is sent.
                // Both paths pass through UpdateFormScale first.
                if (!string.IsNullOrEmpty(fixedXML))
                {
                    application.LoadBatchActions(UpdateFormScale(fixedXML));
                }
                else
                {
                    application.LoadBatchActions(UpdateFormScale(xmlDoc.DocumentElement.OuterXml));
                }
            }
            catch (Exception e)
            {
                // Rewraps the failure with the same message and the original as the inner
                // exception.
                throw new Exception(e.Message, e);
            }
            Form frm;
            try
            {
                // GetForm throws on an empty form type, in which case the active form is used
                // instead.
                frm = GetForm(formType);
            }
            catch
            {
                frm = application.Forms.ActiveForm;
            }
            
            
            // FolderInitializer runs before the subclass's InitializeForm, and view mode is set
            // only after both.
            FolderInitializer.Initialize(frm);
            InitializeForm(frm);
            if(ViewModeFromLicense)
            {
                frm.Mode = SAPbouiCOM.BoFormMode.fm_VIEW_MODE;
            }
            // Announces the load through UIEventSender with the form's type and uid.
            UIEventSender.SendMessage("FormLoaded", frm.TypeEx, frm.UniqueID);
            // Runs when LoadedFromDictionary is false. The live form, after InitializeForm, is
            // merged back into the cache on a background task; later loads hit the cache and skip
            // this step.
            if (StoreXMLFile && !LoadedFromDictionary)
            {
                var task = new Task(() => UpdateFormXML(frm, lang));
                task.Start();
            }
            try
            {
                // The form was created hidden by MakeNotVisible and is shown here unless the
                // subclass handles visibility. Exceptions from showing it or from
                // EnableFormatSearch are ignored.
                if(!AutoHandleVisibility)
                {
                    if (!frm.Visible) frm.Visible = true;
                }
                frm.EnableFormatSearch();
            }
            catch (Exception e)
            {

            }
            // Resizer registration runs on a background task, so it may finish after the form has
            // been returned. GetScalingData supplies the control data, and any exception is
            // swallowed.
            var taskResize = new Task(() =>
            {
                try
                {
                    FormResizer.AddForm(frm);
                    var controls = GetScalingData();
                    if (controls != null)
                    {
                        FormResizer.LoadScalingData(frm, controls);
                    }

                }
                catch (Exception e)
                {

                }

            });
            taskResize.Start();
            return frm;
        }
        /// <summary>
        /// Merges columns that exist in the live form but not in the cached translated XML for this
        /// type and language, then stores the result so later cached loads include them. Three
        /// containers are handled: datatable elements with Column children matched by Uid, items of
        /// type 127 with column children matched by uid, and items of type 128 with GridColumn
        /// children matched by UniqueID.
        /// </summary>
        void UpdateFormXML(Form frm, string lang)
        {
            try
            {
                // A missing cache key for the form's TypeEx and language throws here and is
                // reported through the catch.
                var translatedXMl = XDocument.Parse(translations[frm.TypeEx][lang]);
                var frmXml = frm.GetAsXML();
                var frmXmlDoc = XDocument.Parse(frmXml);
                MakeNotVisible(ref frmXmlDoc);
                var datatables = from p in frmXmlDoc.Descendants() where p.Name.LocalName.Equals(@"datatable", StringComparison.InvariantCultureIgnoreCase) select p;
                foreach (var newdatatable in datatables)
                {
                    if (newdatatable.Attribute("Uid") == null) continue;
                    var datatableuid = newdatatable.Attribute("Uid").Value;
                    // Each missing column is inserted directly after the last existing column of
                    // the matching container, so several new columns end up in reverse order. A
                    // container absent from the cache leaves the lookup null, and the resulting
                    // exception ends the merge.
                    var oldatable = translatedXMl.Descendants().FirstOrDefault(p => p.Name.LocalName == newdatatable.Name.LocalName && p.Attribute("Uid").Value == datatableuid);
                    var lastInTableColumn = oldatable.Descendants().LastOrDefault(p => p.Name.LocalName.Equals(@"Column", StringComparison.InvariantCultureIgnoreCase));
                    foreach (var newcolumn in from p in newdatatable.Descendants() where p.Name.LocalName.Equals(@"Column", StringComparison.InvariantCultureIgnoreCase) select p)
                    {
                        var uid = newcolumn.Attribute("Uid").Value;
                        var x = oldatable.Descendants().FirstOrDefault(p => p.Name.LocalName == newcolumn.Name.LocalName && p.Attribute("Uid") != null && p.Attribute("Uid").Value == uid);
                        if (x == null )
                        {
                            lastInTableColumn.AddAfterSelf(newcolumn);
                        }
                    }
                }
                var normalMatrix = from p in frmXmlDoc.Descendants() where p.Name.LocalName == @"item" && p.Attribute("type") != null && p.Attribute("type").Value == "127" select p;
                foreach (var mtx in normalMatrix)
                {
                    var matrixuid = mtx.Attribute("uid").Value;
                    var oldmatrix = translatedXMl.Descendants().FirstOrDefault(p => p.Name.LocalName == mtx.Name.LocalName && p.Attribute("uid").Value == matrixuid);
                    var lastIncolumn = oldmatrix.Descendants().LastOrDefault(p => p.Name.LocalName.Equals(@"column", StringComparison.InvariantCultureIgnoreCase));
                    foreach (var newcolumn in from p in mtx.Descendants() where p.Name.LocalName.Equals(@"column", StringComparison.InvariantCultureIgnoreCase) select p)
                    {
                        var uid = newcolumn.Attribute("uid").Value;
                        var x = oldmatrix.Descendants().FirstOrDefault(p => p.Name.LocalName == newcolumn.Name.LocalName && p.Attribute("uid") != null && p.Attribute("uid").Value == uid);
                        if (x == null)
                        {
                            lastIncolumn.AddAfterSelf(newcolumn);
                        }
                    }

                }
                var gridMatrix = from p in frmXmlDoc.Descendants() where p.Name.LocalName == @"item" && p.Attribute("type") != null && p.Attribute("type").Value == "128" select p;
                foreach (var mtx in gridMatrix)
                {
                    var matrixuid = mtx.Attribute("uid").Value;
                    var oldmatrix = translatedXMl.Descendants().FirstOrDefault(p => p.Name.LocalName == mtx.Name.LocalName && p.Attribute("uid").Value == matrixuid);
                    var lastIncolumn = oldmatrix.Descendants().LastOrDefault(p => p.Name.LocalName.Equals(@"GridColumn", StringComparison.InvariantCultureIgnoreCase));
                    foreach (var newcolumn in from p in mtx.Descendants() where p.Name.LocalName.Equals(@"GridColumn", StringComparison.InvariantCultureIgnoreCase) select p)
                    {
                        var uid = newcolumn.Attribute("UniqueID").Value;
                        var x = oldmatrix.Descendants().FirstOrDefault(p => p.Name.LocalName == newcolumn.Name.LocalName && p.Attribute("UniqueID") != null && p.Attribute("UniqueID").Value == uid);
                        if (x == null)
                        {
                            lastIncolumn.AddAfterSelf(newcolumn);
                        }
                    }

                }
                // The cache is written back only when every container was matched. Otherwise the
                // exception goes to ExceptionHandler.RegisterError and the cache stays as it was.
                translations[frm.TypeEx][lang] = translatedXMl.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
            }
        }
        /// <summary>
        /// Variant that always reads the file and skips UpdateFormScale, view mode, visibility
        /// handling, OriginalXmlDim and the background cache merge. It still uses and fills the
        /// translation cache.
        /// </summary>
        public virtual Form LoadFormDisposable()
        {
            xmlDoc = new XmlDocument();
            xmlDoc.Load(pathToFormXML);
            ReplacePartOfXml(ref xmlDoc);
            MakeNotVisible(ref xmlDoc);
            PutSizeMarker(ref xmlDoc);
            formUID = xmlDoc.SelectSingleNode(UIDPath).Value;
            string formType = xmlDoc.SelectSingleNode(AbstractFormInitializer.formTypePath).Value;
            int.TryParse(xmlDoc.SelectSingleNode(AbstractFormInitializer.originalXmlHeightPath).Value, out originalXmlHeight);
            int.TryParse(xmlDoc.SelectSingleNode(AbstractFormInitializer.originalXmlWidthPath).Value, out originalXmlWidth);
            var baseFormUID = xmlDoc.SelectSingleNode(UIDPath).Value;
            // formUID still holds the base uid at this point, so the counter suffix is appended to
            // it as in LoadForm.
            xmlDoc.SelectSingleNode(UIDPath).Value = formUID + counter++;
            formUID = xmlDoc.SelectSingleNode(UIDPath).Value;
            
            // This snapshot is taken before the ActiveItem node is removed below, so the fallback
            // XML still contains it and is neither translated nor scaled.
            var formToManipulate = xmlDoc.DocumentElement.OuterXml;
            var lang = application.Language.ToString();
            var formXML = string.Empty;
            if(translations.ContainsKey(formType))
            {
                if (translations[formType].ContainsKey(lang))
                {
                    formXML = translations[formType][lang];
                }
                else
                {
                    formXML = Translation.GetTranslatedForm(application.Language.ToString(), formUID, true, string.Empty, xmlDoc, baseFormUID);
                    translations[formType].Add(lang, formXML);
                }
                    
            }
            else
            {
                XmlNode activeItemNode = xmlDoc.SelectSingleNode(AbstractFormInitializer.ActiveItemFormPath);
                if (activeItemNode != null)
                {
                    XmlNode activeItemAdd = xmlDoc.SelectSingleNode(AbstractFormInitializer.ActiveItemAddFormPath);
                    XmlNode activeItemFind = xmlDoc.SelectSingleNode(AbstractFormInitializer.ActiveItemFindFormPath);
                    FormModeVisualChange formType1 = new FormModeVisualChange();
                    formType1.GoToAddModeItemUID = activeItemAdd.Value;
                    formType1.GoToFindModeItemUID = activeItemFind.Value;
                    // As in LoadForm, the key is checked here, so a form type already registered
                    // by another load path is not added a second time.
                    if (!VisualBehaviour.ContainsKey(formType)) VisualBehaviour.Add(formType, formType1);
                    XmlNode parentNode = activeItemNode.ParentNode;
                    parentNode.RemoveChild(activeItemNode);
                }
                formXML = Translation.GetTranslatedForm(application.Language.ToString(), formUID, true, string.Empty, xmlDoc, baseFormUID);
                // Unlike LoadForm, an empty translation is cached too. Later loads of this type
                // and language then fall back to formToManipulate.
                translations.Add(formType, new Dictionary<string, string>());
                translations[formType].Add(lang, formXML);

            }

            string fixedXML = FixXmlData(formXML);

            try
            {
                if (!string.IsNullOrEmpty(fixedXML))
                {
                    application.LoadBatchActions(fixedXML);
                }
                else
                {
                    application.LoadBatchActions(formToManipulate);
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            Form frm;
            try
            {
                frm = GetForm(formType);
            }
            catch
            {
                frm = application.Forms.ActiveForm;
            }

            FolderInitializer.Initialize(frm);
            // The uid is kept so the form can be fetched again through
            // ConnectionHolder.Application after InitializeForm and the FormLoaded message.
            var mainFormUID = frm.UniqueID;
            InitializeForm(frm);
            
            UIEventSender.SendMessage("FormLoaded", frm.TypeEx, frm.UniqueID);
            frm = ConnectionHolder.Application.Forms.Item(mainFormUID);
            var taskResize = new Task(() =>
            {
                try
                {
                    FormResizer.AddForm(frm);
                    var controls = GetScalingData();
                    if (controls != null)
                    {
                        FormResizer.LoadScalingData(frm, controls);
                    }

                }
                catch (Exception e)
                {

                }

            });
            taskResize.Start();
            return frm;
        }
        /// <summary>
        /// Returns the open form of the given type with the highest TypeCount; for two instances
        /// with TypeCount 1 and 2, it returns the second. With no match it returns the active form,
        /// and a null or empty type throws.
        /// </summary>
        private Form GetForm(string formType)
        {
            if (string.IsNullOrEmpty(formType))
            {
                throw new Exception("Invalid form type.");
            }
            var enumerator = ConnectionHolder.Application.Forms.GetEnumerator();
            var uniqueIds = new List<Tuple<string, int>>();
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                Form frm = enumerator.Current as Form;
                if (frm.TypeEx == formType)
                {
                    uniqueIds.Add(new Tuple<string, int>(frm.UniqueID, frm.TypeCount));
                }
            }
            if (uniqueIds.Count > 0)
            {
                return ConnectionHolder.Application.Forms.Item(uniqueIds.FirstOrDefault(p => p.Item2 == uniqueIds.Max(k => k.Item2)).Item1);
            }
            else return ConnectionHolder.Application.Forms.ActiveForm;
        }

        /// <summary>
        /// Loads from file without ReplacePartOfXml or caching. It appends injected_XML to the node
        /// found by the element XPath, then sets the type attribute to value on every node from
        /// xpath whose uid equals coluid.
        /// </summary>
        public Form LoadForm(string injected_XML, string element, string xpath, string coluid, string value)
        {
            xmlDoc = new XmlDocument();
            xmlDoc.Load(pathToFormXML);
            MakeNotVisible(ref xmlDoc);
            PutSizeMarker(ref xmlDoc);
            var theElement = xmlDoc.SelectSingleNode(element);
            string formType = xmlDoc.SelectSingleNode(AbstractFormInitializer.formTypePath).Value;
            int.TryParse(xmlDoc.SelectSingleNode(AbstractFormInitializer.originalXmlHeightPath).Value, out originalXmlHeight);
            int.TryParse(xmlDoc.SelectSingleNode(AbstractFormInitializer.originalXmlWidthPath).Value, out originalXmlWidth);
            // The element XPath must match a node or this line throws. Injection happens after the
            // marker, so both are in the document that gets translated.
            theElement.InnerXml += injected_XML;
            formUID = xmlDoc.SelectSingleNode(UIDPath).Value;

            XmlNodeList nodes = xmlDoc.SelectNodes(xpath);
            var ng = nodes.GetEnumerator();
            while (ng.MoveNext())
            {
                XmlNode node = (XmlNode)ng.Current;
                // Every node returned by xpath needs uid and type attributes; otherwise the
                // indexer returns null and the access throws.
                if (node.Attributes["uid"].Value == coluid)
                {
                    node.Attributes["type"].Value = value;
                }
            }
            xmlDoc.SelectSingleNode(UIDPath).Value = formUID + counter++;
            formUID = xmlDoc.SelectSingleNode(UIDPath).Value;

            var formToManipulate = xmlDoc.DocumentElement.OuterXml;
            // Passes an empty base uid and bypasses the translation cache, so every call
            // translates afresh.
            var formXML = Translation.GetTranslatedForm(application.Language.ToString(), formUID, true, string.Empty, xmlDoc, "");

            string fixedXML = FixXmlData(formXML);

            try
            {
                if (!string.IsNullOrEmpty(fixedXML))
                {
                    // The same injection and type change are applied to the translated XML before
                    // it is loaded.
                    XmlDocument xm = new XmlDocument();
                    xm.LoadXml(fixedXML);
                    XmlNode htnode = xm.SelectSingleNode(element);
                    htnode.InnerXml += injected_XML;

                    XmlNodeList nodes1 = xm.SelectNodes(xpath);
                    var ng1 = nodes1.GetEnumerator();
                    while (ng1.MoveNext())
                    {
                        XmlNode node = (XmlNode)ng1.Current;
                        if (node.Attributes["uid"].Value == coluid)
                        {
                            node.Attributes["type"].Value = value;
                        }
                    }
                    fixedXML = xm.DocumentElement.OuterXml;
                    application.LoadBatchActions(fixedXML);
                }
                else
                {
                    // Neither branch goes through UpdateFormScale, so this overload loads
                    // coordinates unscaled, and it never sets Visible itself.
                    application.LoadBatchActions(formToManipulate);
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            Form frm;
            try
            {
                frm = GetForm(formType);
            }
            catch
            {
                frm = application.Forms.ActiveForm;
            }

            FolderInitializer.Initialize(frm);
            InitializeForm(frm);
            try
            {
                frm.EnableFormatSearch();
            }
          catch(Exception e)
            {

            }
            var taskResize = new Task(() =>
            {
                try
                {
                    FormResizer.AddForm(frm);
                    var controls = GetScalingData();
                    if (controls != null)
                    {
                        FormResizer.LoadScalingData(frm, controls);
                    }

                }
                catch (Exception e)
                {

                }

            });
            taskResize.Start();
            return frm;
        }
        /// <summary>
        /// Multiplies each listed integer attribute by scale and truncates, so width 101 at scale
        /// 1.25 becomes 126. Blank values are left alone, and values Convert.ToInt32 cannot parse,
        /// such as 10.5, are skipped silently.
        /// </summary>
        private void SetScaleAttributes(XElement xelement, List<string> list, float scale)
        {
            foreach (string name in list)
            {
                if (xelement.Attribute(name) != null && !string.IsNullOrWhiteSpace(xelement.Attribute(name).Value))
                {
                    try
                    {
                        xelement.Attribute(name).Value = ((int)(Convert.ToInt32(xelement.Attribute(name).Value) * scale)).ToString();
                    }
                    catch (Exception e)
                    {

                    }
                }
            }
        }
        /// <summary>
        /// Scales the width attribute of elements four levels below the item, reached through a
        /// child element that has a titleHeight attribute.
        /// </summary>
        private void SetScaleAttributesSpecificLayout(XElement xelement, List<string> list, float scale)
        {
            foreach (XNode xnode in xelement.Nodes())
            {
                if (xnode.NodeType == XmlNodeType.Element)
                {
                    if (((XElement)xnode).Attribute("titleHeight") != null)
                    {
                        foreach (XNode subXNode in ((XElement)xnode).Nodes())
                        {
                            if (subXNode.NodeType == XmlNodeType.Element)
                            {
                                foreach (XNode subsubXNode in ((XElement)subXNode).Nodes())
                                {
                                    if (subsubXNode.NodeType == XmlNodeType.Element)
                                    {
                                        foreach (XNode subsubsubXNode in ((XElement)subsubXNode).Nodes())
                                        {
                                            if (subsubsubXNode.NodeType == XmlNodeType.Element)
                                            {
                                                SetScaleAttributes((XElement)subsubsubXNode, new List<string>(new string[] { "width" }), scale);
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Vertical DPI of the screen, read from a Graphics object created for window handle zero,
        /// which GDI+ treats as the desktop.
        /// </summary>
        private static float getDPI()
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiY;
            }
        }
        /// <summary>
        /// Height-only scaling used when the font scaler is disabled. DPI up to 96 gives factor 1,
        /// up to 144 gives 1.03, and above that 1.1, applied to the form's height and
        /// client_height; at 120 DPI a height of 500 becomes 515. A parse error returns the input
        /// unchanged.
        /// </summary>
        private string UpdateFormPatchHeightScale(string xml)
        {
            try
            {
                XDocument xdoc = XDocument.Parse(xml);
                XNode xmlnsAttribute = xdoc.FirstNode;

                XElement formelement = xdoc.Descendants().FirstOrDefault(p => p.Name == "form" && p.HasAttributes);
                var dpi = getDPI();
                var scale = 1f;
                if (dpi <= 96)
                {
                    scale = 1;
                }
                else if (dpi <= 144)
                {
                    scale = 1.03f;
                }
                else
                {
                    scale = 1.1f;
                }
                if (formelement != null)
                {
                    SetScaleAttributes(formelement, new List<string>(new string[] { "height", "client_height" }), scale);
                }
                return xdoc.ToString();
            }
            catch (Exception e)
            {

            }
            return xml;
        }
        /// <summary>
        /// Uses the same DPI bands for a single value, but Convert.ToInt32 rounds to nearest where
        /// the string overload truncates. At factor 1.03, a height of 355 gives 366 here but 365
        /// there.
        /// </summary>
        public static int UpdateFormPatchHeightScale(int height)
        {
            try
            {
                var dpi = getDPI();
                var scale = 1f;
                if (dpi <= 96)
                {
                    scale = 1;
                }
                else if (dpi <= 144)
                {
                    scale = 1.03f;
                }
                else
                {
                    scale = 1.1f;
                }
                try
                {
                    return Convert.ToInt32(scale * height);
                }
                catch (Exception e)
                { 
                }
                return height;
            }
            catch (Exception e)
            {

            }
            return height;
        }
        /// <summary>
        /// Applies the instance's font scale to the form's width, height, client_width and
        /// client_height, and to left, top, width and height of every item element, plus nested
        /// widths. It uses the scale field, so before LoadForm(string) sets it the factor is 1. A
        /// parse failure returns an empty string, unlike the patch variant, which returns the
        /// input.
        /// </summary>
        public string UpdateFormScale(string xml)
        {
            if (DisableScaler && !EnablePatchHeightScaler) return xml;
            if (DisableScaler && EnablePatchHeightScaler) return UpdateFormPatchHeightScale(xml);
            try
            {
                XDocument xdoc = XDocument.Parse(xml);
                XNode xmlnsAttribute = xdoc.FirstNode;

                XElement formelement = xdoc.Descendants().FirstOrDefault(p => p.Name == "form" && p.HasAttributes);
                if (formelement != null)
                {
                    SetScaleAttributes(formelement, new List<string>(new string[] { "width", "height", "client_width", "client_height" }), scale);
                }

                List<string> items_params_list = new List<string>(new string[] { "left", "top", "width", "height" });
                var items = xdoc.Descendants("item");
                foreach (XElement ele in items)
                {
                    if (ele != null && ele.HasAttributes)
                    {
                        SetScaleAttributes(ele, items_params_list, scale);
                        SetScaleAttributesSpecificLayout(ele, new List<string>(new string[] { "width" }), scale);
                    }
                }
                return xdoc.ToString();
            }
            catch (Exception e)
            {

            }
            return "";
        }
        /// <summary>
        /// Simpler injection overload that appends injected_XML under the element XPath in both the
        /// source and the translated XML, with no type changes, scaling or caching.
        /// </summary>
        public Form LoadForm(string injected_XML, string element)
        {
            xmlDoc = new XmlDocument();
            xmlDoc.Load(pathToFormXML);
            MakeNotVisible(ref xmlDoc);
            PutSizeMarker(ref xmlDoc);
            var theElement = xmlDoc.SelectSingleNode(element);
            string formType = xmlDoc.SelectSingleNode(AbstractFormInitializer.formTypePath).Value;
            int.TryParse(xmlDoc.SelectSingleNode(AbstractFormInitializer.originalXmlHeightPath).Value, out originalXmlHeight);
            int.TryParse(xmlDoc.SelectSingleNode(AbstractFormInitializer.originalXmlWidthPath).Value, out originalXmlWidth);
            theElement.InnerXml += injected_XML;
            formUID = xmlDoc.SelectSingleNode(UIDPath).Value;
            xmlDoc.SelectSingleNode(UIDPath).Value = formUID + counter++;
            formUID = xmlDoc.SelectSingleNode(UIDPath).Value;

            var formToManipulate = xmlDoc.DocumentElement.OuterXml;
            var formXML = Translation.GetTranslatedForm(application.Language.ToString(), formUID, true, string.Empty, xmlDoc, "");

            string fixedXML = FixXmlData(formXML);

            try
            {
                if (!string.IsNullOrEmpty(fixedXML))
                {
                    XmlDocument xm = new XmlDocument();
                    xm.LoadXml(fixedXML);
                    XmlNode htnode = xm.SelectSingleNode(element);
                    htnode.InnerXml += injected_XML;
                    fixedXML = xm.DocumentElement.OuterXml;
                    application.LoadBatchActions(fixedXML);
                }
                else
                {
                    application.LoadBatchActions(formToManipulate);
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            Form frm;
            try
            {
                frm = GetForm(formType);
            }
            catch
            {
                frm = application.Forms.ActiveForm;
            }

            FolderInitializer.Initialize(frm);
            InitializeForm(frm);
            try
            {
                frm.EnableFormatSearch();
                // FormLoaded shares the try block with EnableFormatSearch, so it is not sent if
                // that call throws.
                UIEventSender.SendMessage("FormLoaded", frm.TypeEx, frm.UniqueID);
            }
            catch (Exception e)
            {

            }
            var taskResize = new Task(() =>
            {
                try
                {
                    FormResizer.AddForm(frm);
                    var controls = GetScalingData();
                    if (controls != null)
                    {
                        FormResizer.LoadScalingData(frm, controls);
                    }

                }
                catch (Exception e)
                {

                }

            });
            taskResize.Start();
            return frm;
        }
        /// <summary>
        /// Returns an empty string for null or empty input, which makes callers fall back to the
        /// untranslated XML. Otherwise it sets the form uid to formUID and removes any ActiveItem
        /// element; the uid attribute must exist or the assignment throws.
        /// </summary>
        private string FixXmlData(string xmlData)
        {

            if (string.IsNullOrEmpty(xmlData)) return "";
            XmlDocument xm = new XmlDocument();
            xm.LoadXml(xmlData);
            xm.SelectSingleNode(UIDPath).Value = formUID;

            XmlNode activeItemNode = xm.SelectSingleNode(ActiveItemFormPath);
            if (activeItemNode != null)
            {
                XmlNode parentNode = activeItemNode.ParentNode;
                parentNode.RemoveChild(activeItemNode);
            }
            return xm.OuterXml;
        }
        /// <summary>
        /// Reads ObjectType from the loaded document or from the file, retrying with the whole path
        /// lowercased. The result is cached, but an empty result is looked up again on every call
        /// because of the IsNullOrEmpty check.
        /// </summary>
        public string GetFormObjectType()
        {
            if (string.IsNullOrEmpty(ObjectType))
            {
                if (xmlDoc == null)
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.Load(pathToFormXML);
                }
                XmlNode formObjectType = xmlDoc.SelectSingleNode(formObjectTypePath);
                if (formObjectType == null) formObjectType = xmlDoc.SelectSingleNode(formObjectTypePath.ToLower(CultureInfo.InvariantCulture));
                if (formObjectType != null && !string.IsNullOrEmpty(formObjectType.Value)) ObjectType = formObjectType.Value;
                else ObjectType = string.Empty;
            }
            var result = ObjectType;
            return result;
        }
        /// <summary>
        /// Uses the same lookup and caching as GetFormObjectType, applied to the form title.
        /// </summary>
        public string GetFormTitle()
        {
            if (string.IsNullOrEmpty(Title))
            {
                if (xmlDoc == null)
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.Load(pathToFormXML);                    
                }
                XmlNode formTitleElem = xmlDoc.SelectSingleNode(formTitlePath);
                if (formTitleElem == null) formTitleElem = xmlDoc.SelectSingleNode(formTitlePath.ToLower(CultureInfo.InvariantCulture));
                if (formTitleElem != null && !string.IsNullOrEmpty(formTitleElem.Value)) Title = formTitleElem.Value;
                else Title = string.Empty;
            }
            var result = Title;
            return result;
        }
        /// <summary>
        /// The default is an empty, non-null list, so LoadScalingData is still called with no
        /// controls. Subclasses override this to supply controls.
        /// </summary>
        public virtual List<CylaLia.Core.UI.Resizing.Control> GetScalingData()
        {
            var result = new List<CylaLia.Core.UI.Resizing.Control>(1);
            return result;
        }
        public void SetPathToFormXML(string path)
        {
            pathToFormXML = path;
        }
        /// <summary>
        /// Subclass setup of the opened form. Every load variant calls it after
        /// FolderInitializer.Initialize.
        /// </summary>
        public abstract void InitializeForm(Form form);
        /// <summary>
        /// Reads SideEnable from table CINF through QueryManager and returns true only when the
        /// first field equals "Y". Query failures are rethrown to the caller.
        /// </summary>
        public static bool IsDashboardEnabled()
        {
            try
            {
                var qM = new QueryManager();
                qM.SimpleTableName = "CINF";
                qM.SetSimpleResultFields("SideEnable");
                using (var x = qM.ExecuteSimpleParameters(""))
                {
                    if (x.Fields.Item(0).Value == "Y") return true;
                    return false;
                }
            }
            catch (Exception x)
            {
                throw;
            }
        }
    }
}
