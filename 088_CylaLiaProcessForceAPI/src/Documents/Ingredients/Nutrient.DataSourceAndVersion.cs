/*
 * Stores a nutrient's update timestamp, data source and version, each with its own change event.
 * Every setter writes its field only when the value differs, then raises the event only if a
 * handler exists and RaiseEvents is true.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class Nutrient : Core.UDOBean, INutrient
    {
        public event EventHandler UpdateTimeChanged;
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime UpdateTime { get { return _updateTime; } 
                            set { 
                                    // DateTime equality compares ticks and ignores Kind, so the
                                    // same instant with a different Kind counts as unchanged.
                                    if (_updateTime != value) 
                                    { 
                                        _updateTime=value;
                                        if (this.UpdateTimeChanged != null && this.RaiseEvents) 
                                            this.UpdateTimeChanged(this, new EventArgs()); 
                                    } 
                                } }
        
        public event EventHandler DataSourceChanged;
        public string DataSource
        {
            get
            {
                return this._dataSource;
            }
            set
            {
                // String comparison here is ordinal and case-sensitive, so a change in letter case
                // raises DataSourceChanged, and null differs from empty.
                if (this._dataSource != value)
                {
                    this._dataSource = value;
                    bool flag = this.DataSourceChanged != null && this.RaiseEvents;
                    if (flag)
                    {
                        this.DataSourceChanged(this, new EventArgs());
                    }
                }
            }
        }
        public event EventHandler U_PFVersionChanged;
        public string U_PFVersion
        {
            get
            {
                return this._u_PFVersion;
            }
            set
            {
                if (this._u_PFVersion != value)
                {
                    this._u_PFVersion = value;
                    // When RaiseEvents is false the field still changes and only the notification
                    // is skipped.
                    bool flag = this.U_PFVersionChanged != null && this.RaiseEvents;
                    if (flag)
                    {
                        this.U_PFVersionChanged(this, new EventArgs());
                    }
                }
            }
        }
    }
}
