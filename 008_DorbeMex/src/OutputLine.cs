using System;
using System.ComponentModel;

namespace DorbeMex
{
	/// <summary>
	/// Version-1 output line: an ID and its 69 blocks, in the fixed order of IOutputLine. The payload holds the
	/// ID, then each block's payload in that order; the EPA config lines are the blocks' lines
	/// behind the prefix "7,<ID>,".
	/// </summary>
	public class COutputLine : IOutputLine, INotifyPropertyChanged
	{
		private UInt32 _OutputLineID;
		private COutputLineLEVEL _OutputLineLEVEL = new COutputLineLEVEL();
		private COutputLineNOM _OutputLineNOM = new COutputLineNOM();
		private COutputLineFILTER_1 _OutputLineFILTER_1 = new COutputLineFILTER_1();
		private COutputLineFILTER_2 _OutputLineFILTER_2 = new COutputLineFILTER_2();
		private COutputLineFILTER_3 _OutputLineFILTER_3 = new COutputLineFILTER_3();
		private COutputLineFILTER_4 _OutputLineFILTER_4 = new COutputLineFILTER_4();
		private COutputLineFILTER_5 _OutputLineFILTER_5 = new COutputLineFILTER_5();
		private COutputLineFILTER_6 _OutputLineFILTER_6 = new COutputLineFILTER_6();
		private COutputLineFILTER_7 _OutputLineFILTER_7 = new COutputLineFILTER_7();
		private COutputLineFILTER_8 _OutputLineFILTER_8 = new COutputLineFILTER_8();
		private COutputLineFILTER_9 _OutputLineFILTER_9 = new COutputLineFILTER_9();
		private COutputLineFILTER_10 _OutputLineFILTER_10 = new COutputLineFILTER_10();
		private COutputLineFILTER_11 _OutputLineFILTER_11 = new COutputLineFILTER_11();
		private COutputLineFILTER_12 _OutputLineFILTER_12 = new COutputLineFILTER_12();
		private COutputLineFILTER_13 _OutputLineFILTER_13 = new COutputLineFILTER_13();
		private COutputLineFILTER_14 _OutputLineFILTER_14 = new COutputLineFILTER_14();
		private COutputLineFILTER_15 _OutputLineFILTER_15 = new COutputLineFILTER_15();
		private COutputLineFILTER_16 _OutputLineFILTER_16 = new COutputLineFILTER_16();
		private COutputLineFILTER_17 _OutputLineFILTER_17 = new COutputLineFILTER_17();
		private COutputLineFILTER_18 _OutputLineFILTER_18 = new COutputLineFILTER_18();
		private COutputLineFILTER_19 _OutputLineFILTER_19 = new COutputLineFILTER_19();
		private COutputLineFILTER_20 _OutputLineFILTER_20 = new COutputLineFILTER_20();
		private COutputLineFILTER_21 _OutputLineFILTER_21 = new COutputLineFILTER_21();
		private COutputLineFILTER_22 _OutputLineFILTER_22 = new COutputLineFILTER_22();
		private COutputLineFILTER_23 _OutputLineFILTER_23 = new COutputLineFILTER_23();
		private COutputLineFILTER_24 _OutputLineFILTER_24 = new COutputLineFILTER_24();
		private COutputLineFILTER_25 _OutputLineFILTER_25 = new COutputLineFILTER_25();
		private COutputLineFILTER_26 _OutputLineFILTER_26 = new COutputLineFILTER_26();
		private COutputLineFILTER_27 _OutputLineFILTER_27 = new COutputLineFILTER_27();
		private COutputLineFILTER_28 _OutputLineFILTER_28 = new COutputLineFILTER_28();
		private COutputLineFILTER_29 _OutputLineFILTER_29 = new COutputLineFILTER_29();
		private COutputLineFILTER_30 _OutputLineFILTER_30 = new COutputLineFILTER_30();
		private COutputLineFILTER_31 _OutputLineFILTER_31 = new COutputLineFILTER_31();
		private COutputLineFILTER_32 _OutputLineFILTER_32 = new COutputLineFILTER_32();
		private COutputLineGRAPHICEQ_1 _OutputLineGRAPHICEQ_1 = new COutputLineGRAPHICEQ_1();
		private COutputLineGRAPHICEQ_2 _OutputLineGRAPHICEQ_2 = new COutputLineGRAPHICEQ_2();
		private COutputLineGRAPHICEQ_3 _OutputLineGRAPHICEQ_3 = new COutputLineGRAPHICEQ_3();
		private COutputLineGRAPHICEQ_4 _OutputLineGRAPHICEQ_4 = new COutputLineGRAPHICEQ_4();
		private COutputLineGRAPHICEQ_5 _OutputLineGRAPHICEQ_5 = new COutputLineGRAPHICEQ_5();
		private COutputLineGRAPHICEQ_6 _OutputLineGRAPHICEQ_6 = new COutputLineGRAPHICEQ_6();
		private COutputLineGRAPHICEQ_7 _OutputLineGRAPHICEQ_7 = new COutputLineGRAPHICEQ_7();
		private COutputLineGRAPHICEQ_8 _OutputLineGRAPHICEQ_8 = new COutputLineGRAPHICEQ_8();
		private COutputLineGRAPHICEQ_9 _OutputLineGRAPHICEQ_9 = new COutputLineGRAPHICEQ_9();
		private COutputLineGRAPHICEQ_10 _OutputLineGRAPHICEQ_10 = new COutputLineGRAPHICEQ_10();
		private COutputLineGRAPHICEQ_11 _OutputLineGRAPHICEQ_11 = new COutputLineGRAPHICEQ_11();
		private COutputLineGRAPHICEQ_12 _OutputLineGRAPHICEQ_12 = new COutputLineGRAPHICEQ_12();
		private COutputLineGRAPHICEQ_13 _OutputLineGRAPHICEQ_13 = new COutputLineGRAPHICEQ_13();
		private COutputLineGRAPHICEQ_14 _OutputLineGRAPHICEQ_14 = new COutputLineGRAPHICEQ_14();
		private COutputLineGRAPHICEQ_15 _OutputLineGRAPHICEQ_15 = new COutputLineGRAPHICEQ_15();
		private COutputLineGRAPHICEQ_16 _OutputLineGRAPHICEQ_16 = new COutputLineGRAPHICEQ_16();
		private COutputLineGRAPHICEQ_17 _OutputLineGRAPHICEQ_17 = new COutputLineGRAPHICEQ_17();
		private COutputLineGRAPHICEQ_18 _OutputLineGRAPHICEQ_18 = new COutputLineGRAPHICEQ_18();
		private COutputLineGRAPHICEQ_19 _OutputLineGRAPHICEQ_19 = new COutputLineGRAPHICEQ_19();
		private COutputLineGRAPHICEQ_20 _OutputLineGRAPHICEQ_20 = new COutputLineGRAPHICEQ_20();
		private COutputLineGRAPHICEQ_21 _OutputLineGRAPHICEQ_21 = new COutputLineGRAPHICEQ_21();
		private COutputLineGRAPHICEQ_22 _OutputLineGRAPHICEQ_22 = new COutputLineGRAPHICEQ_22();
		private COutputLineGRAPHICEQ_23 _OutputLineGRAPHICEQ_23 = new COutputLineGRAPHICEQ_23();
		private COutputLineGRAPHICEQ_24 _OutputLineGRAPHICEQ_24 = new COutputLineGRAPHICEQ_24();
		private COutputLineGRAPHICEQ_25 _OutputLineGRAPHICEQ_25 = new COutputLineGRAPHICEQ_25();
		private COutputLineGRAPHICEQ_26 _OutputLineGRAPHICEQ_26 = new COutputLineGRAPHICEQ_26();
		private COutputLineGRAPHICEQ_27 _OutputLineGRAPHICEQ_27 = new COutputLineGRAPHICEQ_27();
		private COutputLineGRAPHICEQ_28 _OutputLineGRAPHICEQ_28 = new COutputLineGRAPHICEQ_28();
		private COutputLineGRAPHICEQ_29 _OutputLineGRAPHICEQ_29 = new COutputLineGRAPHICEQ_29();
		private COutputLineGRAPHICEQ_30 _OutputLineGRAPHICEQ_30 = new COutputLineGRAPHICEQ_30();
		private COutputLineGRAPHICEQ_31 _OutputLineGRAPHICEQ_31 = new COutputLineGRAPHICEQ_31();
		private COutputLineGRAPHICEQ_32 _OutputLineGRAPHICEQ_32 = new COutputLineGRAPHICEQ_32();
		private COutputLineLIMITER _OutputLineLIMITER = new COutputLineLIMITER();
		private COutputLineDELAY _OutputLineDELAY = new COutputLineDELAY();
		private COutputLineCOMPRESSOR _OutputLineCOMPRESSOR = new COutputLineCOMPRESSOR();

		public COutputLine()
		{
			SetDefaultValues();
		}

		/// <summary>
		/// The blocks' values are copied into this object's own blocks, so the copy shares none of them.
		/// </summary>
		public COutputLine(COutputLine outputline) : this()
		{
			SetValues(outputline);
		}

		public UInt32 ID
		{
			get { return _OutputLineID; }
			set
			{
				if (IsValidID(value))
				{
					_OutputLineID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public COutputLineLEVEL OutputLineLEVEL
		{
			get { return _OutputLineLEVEL; }
			set { _OutputLineLEVEL = value; }
		}

		public COutputLineNOM OutputLineNOM
		{
			get { return _OutputLineNOM; }
			set { _OutputLineNOM = value; }
		}

		public COutputLineFILTER_1 OutputLineFILTER_1
		{
			get { return _OutputLineFILTER_1; }
			set { _OutputLineFILTER_1 = value; }
		}

		public COutputLineFILTER_2 OutputLineFILTER_2
		{
			get { return _OutputLineFILTER_2; }
			set { _OutputLineFILTER_2 = value; }
		}

		public COutputLineFILTER_3 OutputLineFILTER_3
		{
			get { return _OutputLineFILTER_3; }
			set { _OutputLineFILTER_3 = value; }
		}

		public COutputLineFILTER_4 OutputLineFILTER_4
		{
			get { return _OutputLineFILTER_4; }
			set { _OutputLineFILTER_4 = value; }
		}

		public COutputLineFILTER_5 OutputLineFILTER_5
		{
			get { return _OutputLineFILTER_5; }
			set { _OutputLineFILTER_5 = value; }
		}

		public COutputLineFILTER_6 OutputLineFILTER_6
		{
			get { return _OutputLineFILTER_6; }
			set { _OutputLineFILTER_6 = value; }
		}

		public COutputLineFILTER_7 OutputLineFILTER_7
		{
			get { return _OutputLineFILTER_7; }
			set { _OutputLineFILTER_7 = value; }
		}

		public COutputLineFILTER_8 OutputLineFILTER_8
		{
			get { return _OutputLineFILTER_8; }
			set { _OutputLineFILTER_8 = value; }
		}

		public COutputLineFILTER_9 OutputLineFILTER_9
		{
			get { return _OutputLineFILTER_9; }
			set { _OutputLineFILTER_9 = value; }
		}

		public COutputLineFILTER_10 OutputLineFILTER_10
		{
			get { return _OutputLineFILTER_10; }
			set { _OutputLineFILTER_10 = value; }
		}

		public COutputLineFILTER_11 OutputLineFILTER_11
		{
			get { return _OutputLineFILTER_11; }
			set { _OutputLineFILTER_11 = value; }
		}

		public COutputLineFILTER_12 OutputLineFILTER_12
		{
			get { return _OutputLineFILTER_12; }
			set { _OutputLineFILTER_12 = value; }
		}

		public COutputLineFILTER_13 OutputLineFILTER_13
		{
			get { return _OutputLineFILTER_13; }
			set { _OutputLineFILTER_13 = value; }
		}

		public COutputLineFILTER_14 OutputLineFILTER_14
		{
			get { return _OutputLineFILTER_14; }
			set { _OutputLineFILTER_14 = value; }
		}

		public COutputLineFILTER_15 OutputLineFILTER_15
		{
			get { return _OutputLineFILTER_15; }
			set { _OutputLineFILTER_15 = value; }
		}

		public COutputLineFILTER_16 OutputLineFILTER_16
		{
			get { return _OutputLineFILTER_16; }
			set { _OutputLineFILTER_16 = value; }
		}

		public COutputLineFILTER_17 OutputLineFILTER_17
		{
			get { return _OutputLineFILTER_17; }
			set { _OutputLineFILTER_17 = value; }
		}

		public COutputLineFILTER_18 OutputLineFILTER_18
		{
			get { return _OutputLineFILTER_18; }
			set { _OutputLineFILTER_18 = value; }
		}

		public COutputLineFILTER_19 OutputLineFILTER_19
		{
			get { return _OutputLineFILTER_19; }
			set { _OutputLineFILTER_19 = value; }
		}

		public COutputLineFILTER_20 OutputLineFILTER_20
		{
			get { return _OutputLineFILTER_20; }
			set { _OutputLineFILTER_20 = value; }
		}

		public COutputLineFILTER_21 OutputLineFILTER_21
		{
			get { return _OutputLineFILTER_21; }
			set { _OutputLineFILTER_21 = value; }
		}

		public COutputLineFILTER_22 OutputLineFILTER_22
		{
			get { return _OutputLineFILTER_22; }
			set { _OutputLineFILTER_22 = value; }
		}

		public COutputLineFILTER_23 OutputLineFILTER_23
		{
			get { return _OutputLineFILTER_23; }
			set { _OutputLineFILTER_23 = value; }
		}

		public COutputLineFILTER_24 OutputLineFILTER_24
		{
			get { return _OutputLineFILTER_24; }
			set { _OutputLineFILTER_24 = value; }
		}

		public COutputLineFILTER_25 OutputLineFILTER_25
		{
			get { return _OutputLineFILTER_25; }
			set { _OutputLineFILTER_25 = value; }
		}

		public COutputLineFILTER_26 OutputLineFILTER_26
		{
			get { return _OutputLineFILTER_26; }
			set { _OutputLineFILTER_26 = value; }
		}

		public COutputLineFILTER_27 OutputLineFILTER_27
		{
			get { return _OutputLineFILTER_27; }
			set { _OutputLineFILTER_27 = value; }
		}

		public COutputLineFILTER_28 OutputLineFILTER_28
		{
			get { return _OutputLineFILTER_28; }
			set { _OutputLineFILTER_28 = value; }
		}

		public COutputLineFILTER_29 OutputLineFILTER_29
		{
			get { return _OutputLineFILTER_29; }
			set { _OutputLineFILTER_29 = value; }
		}

		public COutputLineFILTER_30 OutputLineFILTER_30
		{
			get { return _OutputLineFILTER_30; }
			set { _OutputLineFILTER_30 = value; }
		}

		public COutputLineFILTER_31 OutputLineFILTER_31
		{
			get { return _OutputLineFILTER_31; }
			set { _OutputLineFILTER_31 = value; }
		}

		public COutputLineFILTER_32 OutputLineFILTER_32
		{
			get { return _OutputLineFILTER_32; }
			set { _OutputLineFILTER_32 = value; }
		}

		public COutputLineGRAPHICEQ_1 OutputLineGRAPHICEQ_1
		{
			get { return _OutputLineGRAPHICEQ_1; }
			set { _OutputLineGRAPHICEQ_1 = value; }
		}

		public COutputLineGRAPHICEQ_2 OutputLineGRAPHICEQ_2
		{
			get { return _OutputLineGRAPHICEQ_2; }
			set { _OutputLineGRAPHICEQ_2 = value; }
		}

		public COutputLineGRAPHICEQ_3 OutputLineGRAPHICEQ_3
		{
			get { return _OutputLineGRAPHICEQ_3; }
			set { _OutputLineGRAPHICEQ_3 = value; }
		}

		public COutputLineGRAPHICEQ_4 OutputLineGRAPHICEQ_4
		{
			get { return _OutputLineGRAPHICEQ_4; }
			set { _OutputLineGRAPHICEQ_4 = value; }
		}

		public COutputLineGRAPHICEQ_5 OutputLineGRAPHICEQ_5
		{
			get { return _OutputLineGRAPHICEQ_5; }
			set { _OutputLineGRAPHICEQ_5 = value; }
		}

		public COutputLineGRAPHICEQ_6 OutputLineGRAPHICEQ_6
		{
			get { return _OutputLineGRAPHICEQ_6; }
			set { _OutputLineGRAPHICEQ_6 = value; }
		}

		public COutputLineGRAPHICEQ_7 OutputLineGRAPHICEQ_7
		{
			get { return _OutputLineGRAPHICEQ_7; }
			set { _OutputLineGRAPHICEQ_7 = value; }
		}

		public COutputLineGRAPHICEQ_8 OutputLineGRAPHICEQ_8
		{
			get { return _OutputLineGRAPHICEQ_8; }
			set { _OutputLineGRAPHICEQ_8 = value; }
		}

		public COutputLineGRAPHICEQ_9 OutputLineGRAPHICEQ_9
		{
			get { return _OutputLineGRAPHICEQ_9; }
			set { _OutputLineGRAPHICEQ_9 = value; }
		}

		public COutputLineGRAPHICEQ_10 OutputLineGRAPHICEQ_10
		{
			get { return _OutputLineGRAPHICEQ_10; }
			set { _OutputLineGRAPHICEQ_10 = value; }
		}

		public COutputLineGRAPHICEQ_11 OutputLineGRAPHICEQ_11
		{
			get { return _OutputLineGRAPHICEQ_11; }
			set { _OutputLineGRAPHICEQ_11 = value; }
		}

		public COutputLineGRAPHICEQ_12 OutputLineGRAPHICEQ_12
		{
			get { return _OutputLineGRAPHICEQ_12; }
			set { _OutputLineGRAPHICEQ_12 = value; }
		}

		public COutputLineGRAPHICEQ_13 OutputLineGRAPHICEQ_13
		{
			get { return _OutputLineGRAPHICEQ_13; }
			set { _OutputLineGRAPHICEQ_13 = value; }
		}

		public COutputLineGRAPHICEQ_14 OutputLineGRAPHICEQ_14
		{
			get { return _OutputLineGRAPHICEQ_14; }
			set { _OutputLineGRAPHICEQ_14 = value; }
		}

		public COutputLineGRAPHICEQ_15 OutputLineGRAPHICEQ_15
		{
			get { return _OutputLineGRAPHICEQ_15; }
			set { _OutputLineGRAPHICEQ_15 = value; }
		}

		public COutputLineGRAPHICEQ_16 OutputLineGRAPHICEQ_16
		{
			get { return _OutputLineGRAPHICEQ_16; }
			set { _OutputLineGRAPHICEQ_16 = value; }
		}

		public COutputLineGRAPHICEQ_17 OutputLineGRAPHICEQ_17
		{
			get { return _OutputLineGRAPHICEQ_17; }
			set { _OutputLineGRAPHICEQ_17 = value; }
		}

		public COutputLineGRAPHICEQ_18 OutputLineGRAPHICEQ_18
		{
			get { return _OutputLineGRAPHICEQ_18; }
			set { _OutputLineGRAPHICEQ_18 = value; }
		}

		public COutputLineGRAPHICEQ_19 OutputLineGRAPHICEQ_19
		{
			get { return _OutputLineGRAPHICEQ_19; }
			set { _OutputLineGRAPHICEQ_19 = value; }
		}

		public COutputLineGRAPHICEQ_20 OutputLineGRAPHICEQ_20
		{
			get { return _OutputLineGRAPHICEQ_20; }
			set { _OutputLineGRAPHICEQ_20 = value; }
		}

		public COutputLineGRAPHICEQ_21 OutputLineGRAPHICEQ_21
		{
			get { return _OutputLineGRAPHICEQ_21; }
			set { _OutputLineGRAPHICEQ_21 = value; }
		}

		public COutputLineGRAPHICEQ_22 OutputLineGRAPHICEQ_22
		{
			get { return _OutputLineGRAPHICEQ_22; }
			set { _OutputLineGRAPHICEQ_22 = value; }
		}

		public COutputLineGRAPHICEQ_23 OutputLineGRAPHICEQ_23
		{
			get { return _OutputLineGRAPHICEQ_23; }
			set { _OutputLineGRAPHICEQ_23 = value; }
		}

		public COutputLineGRAPHICEQ_24 OutputLineGRAPHICEQ_24
		{
			get { return _OutputLineGRAPHICEQ_24; }
			set { _OutputLineGRAPHICEQ_24 = value; }
		}

		public COutputLineGRAPHICEQ_25 OutputLineGRAPHICEQ_25
		{
			get { return _OutputLineGRAPHICEQ_25; }
			set { _OutputLineGRAPHICEQ_25 = value; }
		}

		public COutputLineGRAPHICEQ_26 OutputLineGRAPHICEQ_26
		{
			get { return _OutputLineGRAPHICEQ_26; }
			set { _OutputLineGRAPHICEQ_26 = value; }
		}

		public COutputLineGRAPHICEQ_27 OutputLineGRAPHICEQ_27
		{
			get { return _OutputLineGRAPHICEQ_27; }
			set { _OutputLineGRAPHICEQ_27 = value; }
		}

		public COutputLineGRAPHICEQ_28 OutputLineGRAPHICEQ_28
		{
			get { return _OutputLineGRAPHICEQ_28; }
			set { _OutputLineGRAPHICEQ_28 = value; }
		}

		public COutputLineGRAPHICEQ_29 OutputLineGRAPHICEQ_29
		{
			get { return _OutputLineGRAPHICEQ_29; }
			set { _OutputLineGRAPHICEQ_29 = value; }
		}

		public COutputLineGRAPHICEQ_30 OutputLineGRAPHICEQ_30
		{
			get { return _OutputLineGRAPHICEQ_30; }
			set { _OutputLineGRAPHICEQ_30 = value; }
		}

		public COutputLineGRAPHICEQ_31 OutputLineGRAPHICEQ_31
		{
			get { return _OutputLineGRAPHICEQ_31; }
			set { _OutputLineGRAPHICEQ_31 = value; }
		}

		public COutputLineGRAPHICEQ_32 OutputLineGRAPHICEQ_32
		{
			get { return _OutputLineGRAPHICEQ_32; }
			set { _OutputLineGRAPHICEQ_32 = value; }
		}

		public COutputLineLIMITER OutputLineLIMITER
		{
			get { return _OutputLineLIMITER; }
			set { _OutputLineLIMITER = value; }
		}

		public COutputLineDELAY OutputLineDELAY
		{
			get { return _OutputLineDELAY; }
			set { _OutputLineDELAY = value; }
		}

		public COutputLineCOMPRESSOR OutputLineCOMPRESSOR
		{
			get { return _OutputLineCOMPRESSOR; }
			set { _OutputLineCOMPRESSOR = value; }
		}

		public virtual void SetDefaultValues()
		{
			ID = 0;
			_OutputLineLEVEL.SetDefaultValues();
			_OutputLineNOM.SetDefaultValues();
			_OutputLineFILTER_1.SetDefaultValues();
			_OutputLineFILTER_2.SetDefaultValues();
			_OutputLineFILTER_3.SetDefaultValues();
			_OutputLineFILTER_4.SetDefaultValues();
			_OutputLineFILTER_5.SetDefaultValues();
			_OutputLineFILTER_6.SetDefaultValues();
			_OutputLineFILTER_7.SetDefaultValues();
			_OutputLineFILTER_8.SetDefaultValues();
			_OutputLineFILTER_9.SetDefaultValues();
			_OutputLineFILTER_10.SetDefaultValues();
			_OutputLineFILTER_11.SetDefaultValues();
			_OutputLineFILTER_12.SetDefaultValues();
			_OutputLineFILTER_13.SetDefaultValues();
			_OutputLineFILTER_14.SetDefaultValues();
			_OutputLineFILTER_15.SetDefaultValues();
			_OutputLineFILTER_16.SetDefaultValues();
			_OutputLineFILTER_17.SetDefaultValues();
			_OutputLineFILTER_18.SetDefaultValues();
			_OutputLineFILTER_19.SetDefaultValues();
			_OutputLineFILTER_20.SetDefaultValues();
			_OutputLineFILTER_21.SetDefaultValues();
			_OutputLineFILTER_22.SetDefaultValues();
			_OutputLineFILTER_23.SetDefaultValues();
			_OutputLineFILTER_24.SetDefaultValues();
			_OutputLineFILTER_25.SetDefaultValues();
			_OutputLineFILTER_26.SetDefaultValues();
			_OutputLineFILTER_27.SetDefaultValues();
			_OutputLineFILTER_28.SetDefaultValues();
			_OutputLineFILTER_29.SetDefaultValues();
			_OutputLineFILTER_30.SetDefaultValues();
			_OutputLineFILTER_31.SetDefaultValues();
			_OutputLineFILTER_32.SetDefaultValues();
			_OutputLineGRAPHICEQ_1.SetDefaultValues();
			_OutputLineGRAPHICEQ_2.SetDefaultValues();
			_OutputLineGRAPHICEQ_3.SetDefaultValues();
			_OutputLineGRAPHICEQ_4.SetDefaultValues();
			_OutputLineGRAPHICEQ_5.SetDefaultValues();
			_OutputLineGRAPHICEQ_6.SetDefaultValues();
			_OutputLineGRAPHICEQ_7.SetDefaultValues();
			_OutputLineGRAPHICEQ_8.SetDefaultValues();
			_OutputLineGRAPHICEQ_9.SetDefaultValues();
			_OutputLineGRAPHICEQ_10.SetDefaultValues();
			_OutputLineGRAPHICEQ_11.SetDefaultValues();
			_OutputLineGRAPHICEQ_12.SetDefaultValues();
			_OutputLineGRAPHICEQ_13.SetDefaultValues();
			_OutputLineGRAPHICEQ_14.SetDefaultValues();
			_OutputLineGRAPHICEQ_15.SetDefaultValues();
			_OutputLineGRAPHICEQ_16.SetDefaultValues();
			_OutputLineGRAPHICEQ_17.SetDefaultValues();
			_OutputLineGRAPHICEQ_18.SetDefaultValues();
			_OutputLineGRAPHICEQ_19.SetDefaultValues();
			_OutputLineGRAPHICEQ_20.SetDefaultValues();
			_OutputLineGRAPHICEQ_21.SetDefaultValues();
			_OutputLineGRAPHICEQ_22.SetDefaultValues();
			_OutputLineGRAPHICEQ_23.SetDefaultValues();
			_OutputLineGRAPHICEQ_24.SetDefaultValues();
			_OutputLineGRAPHICEQ_25.SetDefaultValues();
			_OutputLineGRAPHICEQ_26.SetDefaultValues();
			_OutputLineGRAPHICEQ_27.SetDefaultValues();
			_OutputLineGRAPHICEQ_28.SetDefaultValues();
			_OutputLineGRAPHICEQ_29.SetDefaultValues();
			_OutputLineGRAPHICEQ_30.SetDefaultValues();
			_OutputLineGRAPHICEQ_31.SetDefaultValues();
			_OutputLineGRAPHICEQ_32.SetDefaultValues();
			_OutputLineLIMITER.SetDefaultValues();
			_OutputLineDELAY.SetDefaultValues();
			_OutputLineCOMPRESSOR.SetDefaultValues();
		}

		public void SetValues(COutputLine outputline)
		{
			ID = outputline.ID;
			_OutputLineLEVEL.SetValues(outputline.OutputLineLEVEL);
			_OutputLineNOM.SetValues(outputline.OutputLineNOM);
			_OutputLineFILTER_1.SetValues(outputline.OutputLineFILTER_1);
			_OutputLineFILTER_2.SetValues(outputline.OutputLineFILTER_2);
			_OutputLineFILTER_3.SetValues(outputline.OutputLineFILTER_3);
			_OutputLineFILTER_4.SetValues(outputline.OutputLineFILTER_4);
			_OutputLineFILTER_5.SetValues(outputline.OutputLineFILTER_5);
			_OutputLineFILTER_6.SetValues(outputline.OutputLineFILTER_6);
			_OutputLineFILTER_7.SetValues(outputline.OutputLineFILTER_7);
			_OutputLineFILTER_8.SetValues(outputline.OutputLineFILTER_8);
			_OutputLineFILTER_9.SetValues(outputline.OutputLineFILTER_9);
			_OutputLineFILTER_10.SetValues(outputline.OutputLineFILTER_10);
			_OutputLineFILTER_11.SetValues(outputline.OutputLineFILTER_11);
			_OutputLineFILTER_12.SetValues(outputline.OutputLineFILTER_12);
			_OutputLineFILTER_13.SetValues(outputline.OutputLineFILTER_13);
			_OutputLineFILTER_14.SetValues(outputline.OutputLineFILTER_14);
			_OutputLineFILTER_15.SetValues(outputline.OutputLineFILTER_15);
			_OutputLineFILTER_16.SetValues(outputline.OutputLineFILTER_16);
			_OutputLineFILTER_17.SetValues(outputline.OutputLineFILTER_17);
			_OutputLineFILTER_18.SetValues(outputline.OutputLineFILTER_18);
			_OutputLineFILTER_19.SetValues(outputline.OutputLineFILTER_19);
			_OutputLineFILTER_20.SetValues(outputline.OutputLineFILTER_20);
			_OutputLineFILTER_21.SetValues(outputline.OutputLineFILTER_21);
			_OutputLineFILTER_22.SetValues(outputline.OutputLineFILTER_22);
			_OutputLineFILTER_23.SetValues(outputline.OutputLineFILTER_23);
			_OutputLineFILTER_24.SetValues(outputline.OutputLineFILTER_24);
			_OutputLineFILTER_25.SetValues(outputline.OutputLineFILTER_25);
			_OutputLineFILTER_26.SetValues(outputline.OutputLineFILTER_26);
			_OutputLineFILTER_27.SetValues(outputline.OutputLineFILTER_27);
			_OutputLineFILTER_28.SetValues(outputline.OutputLineFILTER_28);
			_OutputLineFILTER_29.SetValues(outputline.OutputLineFILTER_29);
			_OutputLineFILTER_30.SetValues(outputline.OutputLineFILTER_30);
			_OutputLineFILTER_31.SetValues(outputline.OutputLineFILTER_31);
			_OutputLineFILTER_32.SetValues(outputline.OutputLineFILTER_32);
			_OutputLineGRAPHICEQ_1.SetValues(outputline.OutputLineGRAPHICEQ_1);
			_OutputLineGRAPHICEQ_2.SetValues(outputline.OutputLineGRAPHICEQ_2);
			_OutputLineGRAPHICEQ_3.SetValues(outputline.OutputLineGRAPHICEQ_3);
			_OutputLineGRAPHICEQ_4.SetValues(outputline.OutputLineGRAPHICEQ_4);
			_OutputLineGRAPHICEQ_5.SetValues(outputline.OutputLineGRAPHICEQ_5);
			_OutputLineGRAPHICEQ_6.SetValues(outputline.OutputLineGRAPHICEQ_6);
			_OutputLineGRAPHICEQ_7.SetValues(outputline.OutputLineGRAPHICEQ_7);
			_OutputLineGRAPHICEQ_8.SetValues(outputline.OutputLineGRAPHICEQ_8);
			_OutputLineGRAPHICEQ_9.SetValues(outputline.OutputLineGRAPHICEQ_9);
			_OutputLineGRAPHICEQ_10.SetValues(outputline.OutputLineGRAPHICEQ_10);
			_OutputLineGRAPHICEQ_11.SetValues(outputline.OutputLineGRAPHICEQ_11);
			_OutputLineGRAPHICEQ_12.SetValues(outputline.OutputLineGRAPHICEQ_12);
			_OutputLineGRAPHICEQ_13.SetValues(outputline.OutputLineGRAPHICEQ_13);
			_OutputLineGRAPHICEQ_14.SetValues(outputline.OutputLineGRAPHICEQ_14);
			_OutputLineGRAPHICEQ_15.SetValues(outputline.OutputLineGRAPHICEQ_15);
			_OutputLineGRAPHICEQ_16.SetValues(outputline.OutputLineGRAPHICEQ_16);
			_OutputLineGRAPHICEQ_17.SetValues(outputline.OutputLineGRAPHICEQ_17);
			_OutputLineGRAPHICEQ_18.SetValues(outputline.OutputLineGRAPHICEQ_18);
			_OutputLineGRAPHICEQ_19.SetValues(outputline.OutputLineGRAPHICEQ_19);
			_OutputLineGRAPHICEQ_20.SetValues(outputline.OutputLineGRAPHICEQ_20);
			_OutputLineGRAPHICEQ_21.SetValues(outputline.OutputLineGRAPHICEQ_21);
			_OutputLineGRAPHICEQ_22.SetValues(outputline.OutputLineGRAPHICEQ_22);
			_OutputLineGRAPHICEQ_23.SetValues(outputline.OutputLineGRAPHICEQ_23);
			_OutputLineGRAPHICEQ_24.SetValues(outputline.OutputLineGRAPHICEQ_24);
			_OutputLineGRAPHICEQ_25.SetValues(outputline.OutputLineGRAPHICEQ_25);
			_OutputLineGRAPHICEQ_26.SetValues(outputline.OutputLineGRAPHICEQ_26);
			_OutputLineGRAPHICEQ_27.SetValues(outputline.OutputLineGRAPHICEQ_27);
			_OutputLineGRAPHICEQ_28.SetValues(outputline.OutputLineGRAPHICEQ_28);
			_OutputLineGRAPHICEQ_29.SetValues(outputline.OutputLineGRAPHICEQ_29);
			_OutputLineGRAPHICEQ_30.SetValues(outputline.OutputLineGRAPHICEQ_30);
			_OutputLineGRAPHICEQ_31.SetValues(outputline.OutputLineGRAPHICEQ_31);
			_OutputLineGRAPHICEQ_32.SetValues(outputline.OutputLineGRAPHICEQ_32);
			_OutputLineLIMITER.SetValues(outputline.OutputLineLIMITER);
			_OutputLineDELAY.SetValues(outputline.OutputLineDELAY);
			_OutputLineCOMPRESSOR.SetValues(outputline.OutputLineCOMPRESSOR);
		}

		public override bool Equals(object other)
		{
			return ((other is COutputLine)
				&& (_OutputLineID == ((COutputLine)other)._OutputLineID)
				&& _OutputLineLEVEL.Equals(((COutputLine)other)._OutputLineLEVEL)
				&& _OutputLineNOM.Equals(((COutputLine)other)._OutputLineNOM)
				&& _OutputLineFILTER_1.Equals(((COutputLine)other)._OutputLineFILTER_1)
				&& _OutputLineFILTER_2.Equals(((COutputLine)other)._OutputLineFILTER_2)
				&& _OutputLineFILTER_3.Equals(((COutputLine)other)._OutputLineFILTER_3)
				&& _OutputLineFILTER_4.Equals(((COutputLine)other)._OutputLineFILTER_4)
				&& _OutputLineFILTER_5.Equals(((COutputLine)other)._OutputLineFILTER_5)
				&& _OutputLineFILTER_6.Equals(((COutputLine)other)._OutputLineFILTER_6)
				&& _OutputLineFILTER_7.Equals(((COutputLine)other)._OutputLineFILTER_7)
				&& _OutputLineFILTER_8.Equals(((COutputLine)other)._OutputLineFILTER_8)
				&& _OutputLineFILTER_9.Equals(((COutputLine)other)._OutputLineFILTER_9)
				&& _OutputLineFILTER_10.Equals(((COutputLine)other)._OutputLineFILTER_10)
				&& _OutputLineFILTER_11.Equals(((COutputLine)other)._OutputLineFILTER_11)
				&& _OutputLineFILTER_12.Equals(((COutputLine)other)._OutputLineFILTER_12)
				&& _OutputLineFILTER_13.Equals(((COutputLine)other)._OutputLineFILTER_13)
				&& _OutputLineFILTER_14.Equals(((COutputLine)other)._OutputLineFILTER_14)
				&& _OutputLineFILTER_15.Equals(((COutputLine)other)._OutputLineFILTER_15)
				&& _OutputLineFILTER_16.Equals(((COutputLine)other)._OutputLineFILTER_16)
				&& _OutputLineFILTER_17.Equals(((COutputLine)other)._OutputLineFILTER_17)
				&& _OutputLineFILTER_18.Equals(((COutputLine)other)._OutputLineFILTER_18)
				&& _OutputLineFILTER_19.Equals(((COutputLine)other)._OutputLineFILTER_19)
				&& _OutputLineFILTER_20.Equals(((COutputLine)other)._OutputLineFILTER_20)
				&& _OutputLineFILTER_21.Equals(((COutputLine)other)._OutputLineFILTER_21)
				&& _OutputLineFILTER_22.Equals(((COutputLine)other)._OutputLineFILTER_22)
				&& _OutputLineFILTER_23.Equals(((COutputLine)other)._OutputLineFILTER_23)
				&& _OutputLineFILTER_24.Equals(((COutputLine)other)._OutputLineFILTER_24)
				&& _OutputLineFILTER_25.Equals(((COutputLine)other)._OutputLineFILTER_25)
				&& _OutputLineFILTER_26.Equals(((COutputLine)other)._OutputLineFILTER_26)
				&& _OutputLineFILTER_27.Equals(((COutputLine)other)._OutputLineFILTER_27)
				&& _OutputLineFILTER_28.Equals(((COutputLine)other)._OutputLineFILTER_28)
				&& _OutputLineFILTER_29.Equals(((COutputLine)other)._OutputLineFILTER_29)
				&& _OutputLineFILTER_30.Equals(((COutputLine)other)._OutputLineFILTER_30)
				&& _OutputLineFILTER_31.Equals(((COutputLine)other)._OutputLineFILTER_31)
				&& _OutputLineFILTER_32.Equals(((COutputLine)other)._OutputLineFILTER_32)
				&& _OutputLineGRAPHICEQ_1.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_1)
				&& _OutputLineGRAPHICEQ_2.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_2)
				&& _OutputLineGRAPHICEQ_3.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_3)
				&& _OutputLineGRAPHICEQ_4.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_4)
				&& _OutputLineGRAPHICEQ_5.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_5)
				&& _OutputLineGRAPHICEQ_6.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_6)
				&& _OutputLineGRAPHICEQ_7.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_7)
				&& _OutputLineGRAPHICEQ_8.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_8)
				&& _OutputLineGRAPHICEQ_9.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_9)
				&& _OutputLineGRAPHICEQ_10.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_10)
				&& _OutputLineGRAPHICEQ_11.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_11)
				&& _OutputLineGRAPHICEQ_12.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_12)
				&& _OutputLineGRAPHICEQ_13.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_13)
				&& _OutputLineGRAPHICEQ_14.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_14)
				&& _OutputLineGRAPHICEQ_15.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_15)
				&& _OutputLineGRAPHICEQ_16.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_16)
				&& _OutputLineGRAPHICEQ_17.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_17)
				&& _OutputLineGRAPHICEQ_18.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_18)
				&& _OutputLineGRAPHICEQ_19.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_19)
				&& _OutputLineGRAPHICEQ_20.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_20)
				&& _OutputLineGRAPHICEQ_21.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_21)
				&& _OutputLineGRAPHICEQ_22.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_22)
				&& _OutputLineGRAPHICEQ_23.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_23)
				&& _OutputLineGRAPHICEQ_24.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_24)
				&& _OutputLineGRAPHICEQ_25.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_25)
				&& _OutputLineGRAPHICEQ_26.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_26)
				&& _OutputLineGRAPHICEQ_27.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_27)
				&& _OutputLineGRAPHICEQ_28.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_28)
				&& _OutputLineGRAPHICEQ_29.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_29)
				&& _OutputLineGRAPHICEQ_30.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_30)
				&& _OutputLineGRAPHICEQ_31.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_31)
				&& _OutputLineGRAPHICEQ_32.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_32)
				&& _OutputLineLIMITER.Equals(((COutputLine)other)._OutputLineLIMITER)
				&& _OutputLineDELAY.Equals(((COutputLine)other)._OutputLineDELAY)
				&& _OutputLineCOMPRESSOR.Equals(((COutputLine)other)._OutputLineCOMPRESSOR));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidID(_OutputLineID)
				&& _OutputLineLEVEL.IsValid()
				&& _OutputLineNOM.IsValid()
				&& _OutputLineFILTER_1.IsValid()
				&& _OutputLineFILTER_2.IsValid()
				&& _OutputLineFILTER_3.IsValid()
				&& _OutputLineFILTER_4.IsValid()
				&& _OutputLineFILTER_5.IsValid()
				&& _OutputLineFILTER_6.IsValid()
				&& _OutputLineFILTER_7.IsValid()
				&& _OutputLineFILTER_8.IsValid()
				&& _OutputLineFILTER_9.IsValid()
				&& _OutputLineFILTER_10.IsValid()
				&& _OutputLineFILTER_11.IsValid()
				&& _OutputLineFILTER_12.IsValid()
				&& _OutputLineFILTER_13.IsValid()
				&& _OutputLineFILTER_14.IsValid()
				&& _OutputLineFILTER_15.IsValid()
				&& _OutputLineFILTER_16.IsValid()
				&& _OutputLineFILTER_17.IsValid()
				&& _OutputLineFILTER_18.IsValid()
				&& _OutputLineFILTER_19.IsValid()
				&& _OutputLineFILTER_20.IsValid()
				&& _OutputLineFILTER_21.IsValid()
				&& _OutputLineFILTER_22.IsValid()
				&& _OutputLineFILTER_23.IsValid()
				&& _OutputLineFILTER_24.IsValid()
				&& _OutputLineFILTER_25.IsValid()
				&& _OutputLineFILTER_26.IsValid()
				&& _OutputLineFILTER_27.IsValid()
				&& _OutputLineFILTER_28.IsValid()
				&& _OutputLineFILTER_29.IsValid()
				&& _OutputLineFILTER_30.IsValid()
				&& _OutputLineFILTER_31.IsValid()
				&& _OutputLineFILTER_32.IsValid()
				&& _OutputLineGRAPHICEQ_1.IsValid()
				&& _OutputLineGRAPHICEQ_2.IsValid()
				&& _OutputLineGRAPHICEQ_3.IsValid()
				&& _OutputLineGRAPHICEQ_4.IsValid()
				&& _OutputLineGRAPHICEQ_5.IsValid()
				&& _OutputLineGRAPHICEQ_6.IsValid()
				&& _OutputLineGRAPHICEQ_7.IsValid()
				&& _OutputLineGRAPHICEQ_8.IsValid()
				&& _OutputLineGRAPHICEQ_9.IsValid()
				&& _OutputLineGRAPHICEQ_10.IsValid()
				&& _OutputLineGRAPHICEQ_11.IsValid()
				&& _OutputLineGRAPHICEQ_12.IsValid()
				&& _OutputLineGRAPHICEQ_13.IsValid()
				&& _OutputLineGRAPHICEQ_14.IsValid()
				&& _OutputLineGRAPHICEQ_15.IsValid()
				&& _OutputLineGRAPHICEQ_16.IsValid()
				&& _OutputLineGRAPHICEQ_17.IsValid()
				&& _OutputLineGRAPHICEQ_18.IsValid()
				&& _OutputLineGRAPHICEQ_19.IsValid()
				&& _OutputLineGRAPHICEQ_20.IsValid()
				&& _OutputLineGRAPHICEQ_21.IsValid()
				&& _OutputLineGRAPHICEQ_22.IsValid()
				&& _OutputLineGRAPHICEQ_23.IsValid()
				&& _OutputLineGRAPHICEQ_24.IsValid()
				&& _OutputLineGRAPHICEQ_25.IsValid()
				&& _OutputLineGRAPHICEQ_26.IsValid()
				&& _OutputLineGRAPHICEQ_27.IsValid()
				&& _OutputLineGRAPHICEQ_28.IsValid()
				&& _OutputLineGRAPHICEQ_29.IsValid()
				&& _OutputLineGRAPHICEQ_30.IsValid()
				&& _OutputLineGRAPHICEQ_31.IsValid()
				&& _OutputLineGRAPHICEQ_32.IsValid()
				&& _OutputLineLIMITER.IsValid()
				&& _OutputLineDELAY.IsValid()
				&& _OutputLineCOMPRESSOR.IsValid());
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 17 is Constants.EDataType.OutputLine.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLine, 1);
			try
			{
				C1Packet.SPayload[] blocks = new C1Packet.SPayload[69];
				_OutputLineLEVEL.GetPayloadData(out blocks[0]);
				_OutputLineNOM.GetPayloadData(out blocks[1]);
				_OutputLineFILTER_1.GetPayloadData(out blocks[2]);
				_OutputLineFILTER_2.GetPayloadData(out blocks[3]);
				_OutputLineFILTER_3.GetPayloadData(out blocks[4]);
				_OutputLineFILTER_4.GetPayloadData(out blocks[5]);
				_OutputLineFILTER_5.GetPayloadData(out blocks[6]);
				_OutputLineFILTER_6.GetPayloadData(out blocks[7]);
				_OutputLineFILTER_7.GetPayloadData(out blocks[8]);
				_OutputLineFILTER_8.GetPayloadData(out blocks[9]);
				_OutputLineFILTER_9.GetPayloadData(out blocks[10]);
				_OutputLineFILTER_10.GetPayloadData(out blocks[11]);
				_OutputLineFILTER_11.GetPayloadData(out blocks[12]);
				_OutputLineFILTER_12.GetPayloadData(out blocks[13]);
				_OutputLineFILTER_13.GetPayloadData(out blocks[14]);
				_OutputLineFILTER_14.GetPayloadData(out blocks[15]);
				_OutputLineFILTER_15.GetPayloadData(out blocks[16]);
				_OutputLineFILTER_16.GetPayloadData(out blocks[17]);
				_OutputLineFILTER_17.GetPayloadData(out blocks[18]);
				_OutputLineFILTER_18.GetPayloadData(out blocks[19]);
				_OutputLineFILTER_19.GetPayloadData(out blocks[20]);
				_OutputLineFILTER_20.GetPayloadData(out blocks[21]);
				_OutputLineFILTER_21.GetPayloadData(out blocks[22]);
				_OutputLineFILTER_22.GetPayloadData(out blocks[23]);
				_OutputLineFILTER_23.GetPayloadData(out blocks[24]);
				_OutputLineFILTER_24.GetPayloadData(out blocks[25]);
				_OutputLineFILTER_25.GetPayloadData(out blocks[26]);
				_OutputLineFILTER_26.GetPayloadData(out blocks[27]);
				_OutputLineFILTER_27.GetPayloadData(out blocks[28]);
				_OutputLineFILTER_28.GetPayloadData(out blocks[29]);
				_OutputLineFILTER_29.GetPayloadData(out blocks[30]);
				_OutputLineFILTER_30.GetPayloadData(out blocks[31]);
				_OutputLineFILTER_31.GetPayloadData(out blocks[32]);
				_OutputLineFILTER_32.GetPayloadData(out blocks[33]);
				_OutputLineGRAPHICEQ_1.GetPayloadData(out blocks[34]);
				_OutputLineGRAPHICEQ_2.GetPayloadData(out blocks[35]);
				_OutputLineGRAPHICEQ_3.GetPayloadData(out blocks[36]);
				_OutputLineGRAPHICEQ_4.GetPayloadData(out blocks[37]);
				_OutputLineGRAPHICEQ_5.GetPayloadData(out blocks[38]);
				_OutputLineGRAPHICEQ_6.GetPayloadData(out blocks[39]);
				_OutputLineGRAPHICEQ_7.GetPayloadData(out blocks[40]);
				_OutputLineGRAPHICEQ_8.GetPayloadData(out blocks[41]);
				_OutputLineGRAPHICEQ_9.GetPayloadData(out blocks[42]);
				_OutputLineGRAPHICEQ_10.GetPayloadData(out blocks[43]);
				_OutputLineGRAPHICEQ_11.GetPayloadData(out blocks[44]);
				_OutputLineGRAPHICEQ_12.GetPayloadData(out blocks[45]);
				_OutputLineGRAPHICEQ_13.GetPayloadData(out blocks[46]);
				_OutputLineGRAPHICEQ_14.GetPayloadData(out blocks[47]);
				_OutputLineGRAPHICEQ_15.GetPayloadData(out blocks[48]);
				_OutputLineGRAPHICEQ_16.GetPayloadData(out blocks[49]);
				_OutputLineGRAPHICEQ_17.GetPayloadData(out blocks[50]);
				_OutputLineGRAPHICEQ_18.GetPayloadData(out blocks[51]);
				_OutputLineGRAPHICEQ_19.GetPayloadData(out blocks[52]);
				_OutputLineGRAPHICEQ_20.GetPayloadData(out blocks[53]);
				_OutputLineGRAPHICEQ_21.GetPayloadData(out blocks[54]);
				_OutputLineGRAPHICEQ_22.GetPayloadData(out blocks[55]);
				_OutputLineGRAPHICEQ_23.GetPayloadData(out blocks[56]);
				_OutputLineGRAPHICEQ_24.GetPayloadData(out blocks[57]);
				_OutputLineGRAPHICEQ_25.GetPayloadData(out blocks[58]);
				_OutputLineGRAPHICEQ_26.GetPayloadData(out blocks[59]);
				_OutputLineGRAPHICEQ_27.GetPayloadData(out blocks[60]);
				_OutputLineGRAPHICEQ_28.GetPayloadData(out blocks[61]);
				_OutputLineGRAPHICEQ_29.GetPayloadData(out blocks[62]);
				_OutputLineGRAPHICEQ_30.GetPayloadData(out blocks[63]);
				_OutputLineGRAPHICEQ_31.GetPayloadData(out blocks[64]);
				_OutputLineGRAPHICEQ_32.GetPayloadData(out blocks[65]);
				_OutputLineLIMITER.GetPayloadData(out blocks[66]);
				_OutputLineDELAY.GetPayloadData(out blocks[67]);
				_OutputLineCOMPRESSOR.GetPayloadData(out blocks[68]);
				UInt32 payloadLength = 4;
				foreach (C1Packet.SPayload block in blocks)
				{
					payloadLength += block.Header.PayloadLength;
				}
				payload.Payload = new byte[payloadLength];
				UInt32 payloadOffSet = 0;
				BitConverter.GetBytes(_OutputLineID).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				foreach (C1Packet.SPayload block in blocks)
				{
					C1Packet.PayloadToByteArray(block).CopyTo(payload.Payload, payloadOffSet);
					payloadOffSet += block.Header.PayloadLength;
				}
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				rValue = false;
			}
			return rValue;
		}

		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool rValue = true;
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLine)
			{
				try
				{
					UInt32 index = 0;
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					}
					index += 4;
					_OutputLineLEVEL.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineNOM.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_1.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_2.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_3.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_4.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_5.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_6.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_7.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_8.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_9.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_10.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_11.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_12.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_13.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_14.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_15.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_16.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_17.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_18.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_19.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_20.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_21.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_22.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_23.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_24.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_25.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_26.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_27.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_28.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_29.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_30.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_31.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineFILTER_32.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_1.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_2.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_3.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_4.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_5.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_6.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_7.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_8.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_9.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_10.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_11.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_12.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_13.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_14.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_15.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_16.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_17.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_18.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_19.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_20.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_21.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_22.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_23.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_24.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_25.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_26.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_27.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_28.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_29.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_30.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_31.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineGRAPHICEQ_32.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineLIMITER.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineDELAY.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_OutputLineCOMPRESSOR.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
				}
				catch
				{
					rValue = false;
				}
			}
			else
			{
				rValue = false;
			}
			return rValue;
		}

		public virtual void GetEPAConfigString(ref string configString)
		{
			string configBeginning = string.Format("{0},{1},", Constants.OutputLine_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
			_OutputLineLEVEL.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineNOM.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_1.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_2.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_3.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_4.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_5.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_6.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_7.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_8.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_9.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_10.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_11.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_12.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_13.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_14.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_15.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_16.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_17.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_18.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_19.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_20.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_21.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_22.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_23.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_24.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_25.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_26.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_27.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_28.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_29.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_30.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_31.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineFILTER_32.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_1.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_2.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_3.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_4.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_5.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_6.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_7.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_8.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_9.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_10.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_11.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_12.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_13.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_14.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_15.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_16.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_17.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_18.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_19.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_20.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_21.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_22.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_23.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_24.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_25.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_26.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_27.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_28.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_29.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_30.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_31.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineGRAPHICEQ_32.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineLIMITER.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineDELAY.GetEPAConfigString(configBeginning, ref configString);
			_OutputLineCOMPRESSOR.GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.OutputLine_BlockNumber, ID);
		}

		protected bool IsValidID(UInt32 id)
		{
			return (id <= 4294967040);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
