/*
 * Image button control with type code 7 and font color 0; when the item is built it copies
 * DefaultImage and PressedImage into the item's Specific.
 */
#region

using CylaLia.Base.Extensions;
using CylaLia.WebAPI.Model.UI.AppDescription;
using Specific = CylaLia.WebAPI.Model.UI.AppDescription.Specific;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class FactoryButtonImgControl : FactoryControl
    {
        #region Properties

        public string DefaultImage { get; set; }
        public string PressedImage { get; set; }

        #endregion

        #region methods

        #region ctor

        public FactoryButtonImgControl(string uidName) : base(uidName)
        {
            _type = 7;
            FontColor = 0;
        }

        #endregion

        #region implements

        public override bool CanExecute()
        {
            return true;
        }

        /// <summary>
        /// Runs inside GetControlToXML after SetDateBind has created _item.Specyfic, so the image
        /// paths land on that new object; set both properties before building.
        /// </summary>
        public override void Execute()
        {
            SetImage();
        }

        #endregion

        private void SetImage()
        {
            _item.Specyfic.DefaultImage = DefaultImage;
            _item.Specyfic.PressedImage = PressedImage;
        }

        #endregion
    }
}
