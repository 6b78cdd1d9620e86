/*
 * Holds one line of an MRP planning document: the item and revision, warehouses, due and demand
 * dates, quantities and dimension codes, plus a reference to its header document and its linked
 * ILink records. OpenQuantity is derived on each read from DocumentQuantity and ConsumedQuantity.
 * Some setters raise PropertyChanged through OnPropertyChanged so that listeners see the change,
 * while others only store the value. Move rewrites the header's release date and this line's due
 * date together under a per-instance lock.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    public class BaseDocumentLine : IDocLine, IItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as an empty list, so callers can add entities without a null check, though the
        /// setter can still replace it with null.
        /// </summary>
        public IList<IMRPEntity> Entities { get; set; } = new List<IMRPEntity>();
        private System.DateTime _Date;
        private string _toWhsCode;
        private string _WhsCode;
        private bool _IsConsumeForecast;

        private string _ItemCode;
        private string _Revision;

        private decimal _documentQuantity;
        private decimal _consumedQuantity;

        private string _project;
        private string _classification;
        private string _u_OcrCode;
        private string _u_OcrCode2;
        private string _u_OcrCode3;
        private string _u_OcrCode4;
        private string _u_OcrCode5;

        private IList<ILink> _MrpLink;
        /// <summary>
        /// Per-instance lock used only by Move, so two Move calls on the same line cannot
        /// interleave their header and due-date writes.
        /// </summary>
        private object lockObj = new object();
        public BaseDocumentLine()
        {
            Links = new List<ILink>();
        }

        public System.DateTime DueDate
        {
            get { return _Date; }
            set
            {
                _Date = value;
                // Move assigns through this setter, so moving a line also raises this event.
                OnPropertyChanged("DueDate");
            }
        }

        public CylaLia.ProcessForce.API.Tools.MRP.Obj.IDoc Header { get; set; }

        public int LineNum { get; set; }

        public int ParentLineNum { get; set; }

        public Direction Direction { get; set; }

        public string ToWhsCode
        {
            get { return _toWhsCode; }
            set
            {
                _toWhsCode = value;
                OnPropertyChanged("_toWhsCode");
            }
        }

        public string WhsCode
        {
            get { return _WhsCode; }
            set
            {
                _WhsCode = value;
                OnPropertyChanged("WhsCode");
            }
        }

        public bool IsConsumeForecast
        {
            get
            {
                return _IsConsumeForecast;
            }
            set
            {
                _IsConsumeForecast = value;
            }
        }

        public int? BPLId { get; set; }

        public string ItemCode
        {
            get { return _ItemCode; }
            set
            {
                _ItemCode = value;
                OnPropertyChanged("ItemCode");
            }
        }

        public string Revision
        {
            get { return _Revision; }
            set { _Revision = value; OnPropertyChanged("Revision"); }
        }

        public decimal DocumentQuantity
        {
            get { return _documentQuantity; }
            set
            {
                _documentQuantity = value;
                OnPropertyChanged("DocumentQuantity");
            }
        }

        /// <summary>
        /// Raises no PropertyChanged, so a change here shifts OpenQuantity without any event
        /// reaching listeners.
        /// </summary>
        public decimal ConsumedQuantity
        {
            get { return _consumedQuantity; }
            set
            {
                _consumedQuantity = value;
            }
        }
        /// <summary>
        /// These save values are independent auto-properties, and nothing in this class copies them
        /// to or from Project, Classification or the OcrCode properties.
        /// </summary>
        public string ClassificationToSave { get; set; }
        public string ProjectToSave { get; set; }
        public string U_OcrCodeToSave { get; set; }
        public string U_OcrCode2ToSave { get; set; }
        public string U_OcrCode3ToSave { get; set; }
        public string U_OcrCode4ToSave { get; set; }
        public string U_OcrCode5ToSave { get; set; }

        public string Project
        {
            get
            {
                return _project;
            }

            set
            {
                _project = value;
            }
        }
        public string Classification
        {
            get
            {
                return _classification;
            }

            set
            {
                _classification = value;
            }
        }
        public string OcrCode
        {
            get
            {
                return _u_OcrCode;
            }

            set
            {
                _u_OcrCode = value;
            }
        }
        public string OcrCode2
        {
            get
            {
                return _u_OcrCode2;
            }

            set
            {
                _u_OcrCode2 = value;
            }
        }
        public string OcrCode3
        {
            get
            {
                return _u_OcrCode3;
            }

            set
            {
                _u_OcrCode3 = value;
            }
        }
        public string OcrCode4
        {
            get
            {
                return _u_OcrCode4;
            }

            set
            {
                _u_OcrCode4 = value;
            }
        }
        public string OcrCode5
        {
            get
            {
                return _u_OcrCode5;
            }

            set
            {
                _u_OcrCode5 = value;
            }
        }
        /// <summary>
        /// Computed on every read and never stored: with DocumentQuantity 10 and ConsumedQuantity 4
        /// it returns 6, and it goes negative if consumption exceeds the document quantity.
        /// </summary>
        public decimal OpenQuantity { get { return DocumentQuantity - ConsumedQuantity; } }
        public DateTime DemandDate { get; set; }


        public IList<ILink> Links
        {
            get
            {
                // Creates the list on first read, so after null is assigned through the setter the
                // next read returns a new empty list rather than null.
                if (_MrpLink == null)
                {
                    _MrpLink = new List<ILink>();
                }
                return _MrpLink;
            }

            set
            {
                _MrpLink = value;
            }
        }

        /// <summary>
        /// Header must be set before calling, or the first assignment throws
        /// NullReferenceException; the release date is written before the due date, and both writes
        /// happen under lockObj.
        /// </summary>
        public void Move(DateTime startDate, DateTime endDate)
        {
            lock (lockObj)
            {
                Header.ReleaseDate = startDate;
                this.DueDate = endDate;
            }
        }

        public CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArg CreationArguments { get; set; }

        # region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            // Copies the delegate first so that a handler removed by another thread between the
            // null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion INotifyPropertyChanged
    }
}
