/*
 * Holds a document's header fields and exposes a Load command whose availability and action come
 * from two virtual hooks. In this class, loading is always allowed and does nothing, so subclasses
 * supply the behaviour. The auto-properties do not raise PropertyChanged themselves, so callers
 * must call OnPropertyChanged.
 */
using System;
using System.ComponentModel;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model.PickAndPack.Selectors;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
	public class MaterialDocument : INotifyPropertyChanged
	{
		public string Type { get; set; }
		public int DocNumber { get; set; }
		public int DocEntry { get; set; }
		public DateTime CreateDate { get; set; }
		public string Remarks { get; set; }
		public DateTime DocumentDate { get; set; }
		public BaseCommand Load { get; set; }
		public MaterialDocument()
		{
			// The command is bound to the virtual methods, so a subclass's overrides are the ones
			// the command runs.
			Load = new BaseCommand(CanLoad, ExecLoad);
		}

		protected virtual bool CanLoad(object param)
		{
			return true;
		}
		protected virtual void ExecLoad(object param)
		{

		}
		public event PropertyChangedEventHandler PropertyChanged;

		public void OnPropertyChanged(string name)
		{
			var handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
