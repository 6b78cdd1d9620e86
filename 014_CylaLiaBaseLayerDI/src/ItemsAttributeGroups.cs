/*
 * Declares a line cursor of item attribute values with sixty-four numbered slots: 1–32 are
 * strings, 33–42 ints, 43–47 DateTimes and 48–64 doubles. The attribute properties take no index,
 * so the line they read and write is whichever one SetCurrentLine last selected. Add and Delete
 * return nothing, so Count is the only member shown that reflects their effect.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    [SAP()]
	public interface ItemsAttributeGroups: System.IDisposable, IBaseSap
	{
		/// <summary>
		/// Attributes 1 through 32 hold strings.
		/// </summary>
		string Attribute1
		{
			get;
			set;
		}
		string Attribute2
		{
			get;
			set;
		}
		string Attribute3
		{
			get;
			set;
		}
		string Attribute4
		{
			get;
			set;
		}
		string Attribute5
		{
			get;
			set;
		}
		string Attribute6
		{
			get;
			set;
		}
		string Attribute7
		{
			get;
			set;
		}
		string Attribute8
		{
			get;
			set;
		}
		string Attribute9
		{
			get;
			set;
		}
		string Attribute10
		{
			get;
			set;
		}
		string Attribute11
		{
			get;
			set;
		}
		string Attribute12
		{
			get;
			set;
		}
		string Attribute13
		{
			get;
			set;
		}
		string Attribute14
		{
			get;
			set;
		}
		string Attribute15
		{
			get;
			set;
		}
		string Attribute16
		{
			get;
			set;
		}
		string Attribute17
		{
			get;
			set;
		}
		string Attribute18
		{
			get;
			set;
		}
		string Attribute19
		{
			get;
			set;
		}
		string Attribute20
		{
			get;
			set;
		}
		string Attribute21
		{
			get;
			set;
		}
		string Attribute22
		{
			get;
			set;
		}
		string Attribute23
		{
			get;
			set;
		}
		string Attribute24
		{
			get;
			set;
		}
		string Attribute25
		{
			get;
			set;
		}
		string Attribute26
		{
			get;
			set;
		}
		string Attribute27
		{
			get;
			set;
		}
		string Attribute28
		{
			get;
			set;
		}
		string Attribute29
		{
			get;
			set;
		}
		string Attribute30
		{
			get;
			set;
		}
		string Attribute31
		{
			get;
			set;
		}
		string Attribute32
		{
			get;
			set;
		}
		/// <summary>
		/// Attributes 33 through 42 are ints, so fractional values assigned here are lost; the
		/// double slots are 48 to 64.
		/// </summary>
		int Attribute33
		{
			get;
			set;
		}
		int Attribute34
		{
			get;
			set;
		}
		int Attribute35
		{
			get;
			set;
		}
		int Attribute36
		{
			get;
			set;
		}
		int Attribute37
		{
			get;
			set;
		}
		int Attribute38
		{
			get;
			set;
		}
		int Attribute39
		{
			get;
			set;
		}
		int Attribute40
		{
			get;
			set;
		}
		int Attribute41
		{
			get;
			set;
		}
		int Attribute42
		{
			get;
			set;
		}
		/// <summary>
		/// Attributes 43 through 47 hold DateTime values.
		/// </summary>
		DateTime Attribute43
		{
			get;
			set;
		}
		DateTime Attribute44
		{
			get;
			set;
		}
		DateTime Attribute45
		{
			get;
			set;
		}
		DateTime Attribute46
		{
			get;
			set;
		}
		DateTime Attribute47
		{
			get;
			set;
		}
		/// <summary>
		/// Attributes 48 through 64 hold doubles.
		/// </summary>
		double Attribute48
		{
			get;
			set;
		}
		double Attribute49
		{
			get;
			set;
		}
		double Attribute50
		{
			get;
			set;
		}
		double Attribute51
		{
			get;
			set;
		}
		double Attribute52
		{
			get;
			set;
		}
		double Attribute53
		{
			get;
			set;
		}
		double Attribute54
		{
			get;
			set;
		}
		double Attribute55
		{
			get;
			set;
		}
		double Attribute56
		{
			get;
			set;
		}
		double Attribute57
		{
			get;
			set;
		}
		double Attribute58
		{
			get;
			set;
		}
		double Attribute59
		{
			get;
			set;
		}
		double Attribute60
		{
			get;
			set;
		}
		double Attribute61
		{
			get;
			set;
		}
		double Attribute62
		{
			get;
			set;
		}
		double Attribute63
		{
			get;
			set;
		}
		double Attribute64
		{
			get;
			set;
		}
		int Count {get;}
		/// <summary>
		/// Selects the line by int number before any attribute is read or written.
		/// </summary>
		void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
	}
}
