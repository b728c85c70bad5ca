using System;
using System.ComponentModel;

namespace BrileNo
{
	/// <summary>
	/// Version-1 microphone channel: an ID and its 39 blocks, in the fixed order of IMicrophone. The payload holds the
	/// ID, then each block's payload in that order; the EPA config lines are the blocks' lines
	/// behind the prefix "1,<ID>,".
	/// </summary>
	public class CMicrophone : IMicrophone, INotifyPropertyChanged
	{
		private UInt32 _MicrophoneID;
		private CMicrophoneLEVEL _MicrophoneLEVEL = new CMicrophoneLEVEL();
		private CMicrophoneAEC _MicrophoneAEC = new CMicrophoneAEC();
		private CMicrophoneNC _MicrophoneNC = new CMicrophoneNC();
		private CMicrophoneAGC _MicrophoneAGC = new CMicrophoneAGC();
		private CMicrophoneALC _MicrophoneALC = new CMicrophoneALC();
		private CMicrophoneGATE _MicrophoneGATE = new CMicrophoneGATE();
		private CMicrophoneFILTER_1 _MicrophoneFILTER_1 = new CMicrophoneFILTER_1();
		private CMicrophoneFILTER_2 _MicrophoneFILTER_2 = new CMicrophoneFILTER_2();
		private CMicrophoneFILTER_3 _MicrophoneFILTER_3 = new CMicrophoneFILTER_3();
		private CMicrophoneFILTER_4 _MicrophoneFILTER_4 = new CMicrophoneFILTER_4();
		private CMicrophoneFILTER_5 _MicrophoneFILTER_5 = new CMicrophoneFILTER_5();
		private CMicrophoneFILTER_6 _MicrophoneFILTER_6 = new CMicrophoneFILTER_6();
		private CMicrophoneFILTER_7 _MicrophoneFILTER_7 = new CMicrophoneFILTER_7();
		private CMicrophoneFILTER_8 _MicrophoneFILTER_8 = new CMicrophoneFILTER_8();
		private CMicrophoneFILTER_9 _MicrophoneFILTER_9 = new CMicrophoneFILTER_9();
		private CMicrophoneFILTER_10 _MicrophoneFILTER_10 = new CMicrophoneFILTER_10();
		private CMicrophoneFILTER_11 _MicrophoneFILTER_11 = new CMicrophoneFILTER_11();
		private CMicrophoneFILTER_12 _MicrophoneFILTER_12 = new CMicrophoneFILTER_12();
		private CMicrophoneFILTER_13 _MicrophoneFILTER_13 = new CMicrophoneFILTER_13();
		private CMicrophoneFILTER_14 _MicrophoneFILTER_14 = new CMicrophoneFILTER_14();
		private CMicrophoneFILTER_15 _MicrophoneFILTER_15 = new CMicrophoneFILTER_15();
		private CMicrophoneFILTER_16 _MicrophoneFILTER_16 = new CMicrophoneFILTER_16();
		private CMicrophoneFILTER_17 _MicrophoneFILTER_17 = new CMicrophoneFILTER_17();
		private CMicrophoneFILTER_18 _MicrophoneFILTER_18 = new CMicrophoneFILTER_18();
		private CMicrophoneFILTER_19 _MicrophoneFILTER_19 = new CMicrophoneFILTER_19();
		private CMicrophoneFILTER_20 _MicrophoneFILTER_20 = new CMicrophoneFILTER_20();
		private CMicrophoneFILTER_21 _MicrophoneFILTER_21 = new CMicrophoneFILTER_21();
		private CMicrophoneFILTER_22 _MicrophoneFILTER_22 = new CMicrophoneFILTER_22();
		private CMicrophoneFILTER_23 _MicrophoneFILTER_23 = new CMicrophoneFILTER_23();
		private CMicrophoneFILTER_24 _MicrophoneFILTER_24 = new CMicrophoneFILTER_24();
		private CMicrophoneFILTER_25 _MicrophoneFILTER_25 = new CMicrophoneFILTER_25();
		private CMicrophoneFILTER_26 _MicrophoneFILTER_26 = new CMicrophoneFILTER_26();
		private CMicrophoneFILTER_27 _MicrophoneFILTER_27 = new CMicrophoneFILTER_27();
		private CMicrophoneFILTER_28 _MicrophoneFILTER_28 = new CMicrophoneFILTER_28();
		private CMicrophoneFILTER_29 _MicrophoneFILTER_29 = new CMicrophoneFILTER_29();
		private CMicrophoneFILTER_30 _MicrophoneFILTER_30 = new CMicrophoneFILTER_30();
		private CMicrophoneFILTER_31 _MicrophoneFILTER_31 = new CMicrophoneFILTER_31();
		private CMicrophoneFILTER_32 _MicrophoneFILTER_32 = new CMicrophoneFILTER_32();
		private CMicrophoneLIMITER _MicrophoneLIMITER = new CMicrophoneLIMITER();

		public CMicrophone()
		{
			SetDefaultValues();
		}

		public CMicrophone(CMicrophone microphone)
			: this()
		{
			SetValues(microphone);
		}

		public UInt32 ID
		{
			get { return _MicrophoneID; }
			set
			{
				if (IsValidID(value))
				{
					_MicrophoneID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public CMicrophoneLEVEL MicrophoneLEVEL
		{
			get { return _MicrophoneLEVEL; }
			set { _MicrophoneLEVEL = value; }
		}

		public CMicrophoneAEC MicrophoneAEC
		{
			get { return _MicrophoneAEC; }
			set { _MicrophoneAEC = value; }
		}

		public CMicrophoneNC MicrophoneNC
		{
			get { return _MicrophoneNC; }
			set { _MicrophoneNC = value; }
		}

		public CMicrophoneAGC MicrophoneAGC
		{
			get { return _MicrophoneAGC; }
			set { _MicrophoneAGC = value; }
		}

		public CMicrophoneALC MicrophoneALC
		{
			get { return _MicrophoneALC; }
			set { _MicrophoneALC = value; }
		}

		public CMicrophoneGATE MicrophoneGATE
		{
			get { return _MicrophoneGATE; }
			set { _MicrophoneGATE = value; }
		}

		public CMicrophoneFILTER_1 MicrophoneFILTER_1
		{
			get { return _MicrophoneFILTER_1; }
			set { _MicrophoneFILTER_1 = value; }
		}

		public CMicrophoneFILTER_2 MicrophoneFILTER_2
		{
			get { return _MicrophoneFILTER_2; }
			set { _MicrophoneFILTER_2 = value; }
		}

		public CMicrophoneFILTER_3 MicrophoneFILTER_3
		{
			get { return _MicrophoneFILTER_3; }
			set { _MicrophoneFILTER_3 = value; }
		}

		public CMicrophoneFILTER_4 MicrophoneFILTER_4
		{
			get { return _MicrophoneFILTER_4; }
			set { _MicrophoneFILTER_4 = value; }
		}

		public CMicrophoneFILTER_5 MicrophoneFILTER_5
		{
			get { return _MicrophoneFILTER_5; }
			set { _MicrophoneFILTER_5 = value; }
		}

		public CMicrophoneFILTER_6 MicrophoneFILTER_6
		{
			get { return _MicrophoneFILTER_6; }
			set { _MicrophoneFILTER_6 = value; }
		}

		public CMicrophoneFILTER_7 MicrophoneFILTER_7
		{
			get { return _MicrophoneFILTER_7; }
			set { _MicrophoneFILTER_7 = value; }
		}

		public CMicrophoneFILTER_8 MicrophoneFILTER_8
		{
			get { return _MicrophoneFILTER_8; }
			set { _MicrophoneFILTER_8 = value; }
		}

		public CMicrophoneFILTER_9 MicrophoneFILTER_9
		{
			get { return _MicrophoneFILTER_9; }
			set { _MicrophoneFILTER_9 = value; }
		}

		public CMicrophoneFILTER_10 MicrophoneFILTER_10
		{
			get { return _MicrophoneFILTER_10; }
			set { _MicrophoneFILTER_10 = value; }
		}

		public CMicrophoneFILTER_11 MicrophoneFILTER_11
		{
			get { return _MicrophoneFILTER_11; }
			set { _MicrophoneFILTER_11 = value; }
		}

		public CMicrophoneFILTER_12 MicrophoneFILTER_12
		{
			get { return _MicrophoneFILTER_12; }
			set { _MicrophoneFILTER_12 = value; }
		}

		public CMicrophoneFILTER_13 MicrophoneFILTER_13
		{
			get { return _MicrophoneFILTER_13; }
			set { _MicrophoneFILTER_13 = value; }
		}

		public CMicrophoneFILTER_14 MicrophoneFILTER_14
		{
			get { return _MicrophoneFILTER_14; }
			set { _MicrophoneFILTER_14 = value; }
		}

		public CMicrophoneFILTER_15 MicrophoneFILTER_15
		{
			get { return _MicrophoneFILTER_15; }
			set { _MicrophoneFILTER_15 = value; }
		}

		public CMicrophoneFILTER_16 MicrophoneFILTER_16
		{
			get { return _MicrophoneFILTER_16; }
			set { _MicrophoneFILTER_16 = value; }
		}

		public CMicrophoneFILTER_17 MicrophoneFILTER_17
		{
			get { return _MicrophoneFILTER_17; }
			set { _MicrophoneFILTER_17 = value; }
		}

		public CMicrophoneFILTER_18 MicrophoneFILTER_18
		{
			get { return _MicrophoneFILTER_18; }
			set { _MicrophoneFILTER_18 = value; }
		}

		public CMicrophoneFILTER_19 MicrophoneFILTER_19
		{
			get { return _MicrophoneFILTER_19; }
			set { _MicrophoneFILTER_19 = value; }
		}

		public CMicrophoneFILTER_20 MicrophoneFILTER_20
		{
			get { return _MicrophoneFILTER_20; }
			set { _MicrophoneFILTER_20 = value; }
		}

		public CMicrophoneFILTER_21 MicrophoneFILTER_21
		{
			get { return _MicrophoneFILTER_21; }
			set { _MicrophoneFILTER_21 = value; }
		}

		public CMicrophoneFILTER_22 MicrophoneFILTER_22
		{
			get { return _MicrophoneFILTER_22; }
			set { _MicrophoneFILTER_22 = value; }
		}

		public CMicrophoneFILTER_23 MicrophoneFILTER_23
		{
			get { return _MicrophoneFILTER_23; }
			set { _MicrophoneFILTER_23 = value; }
		}

		public CMicrophoneFILTER_24 MicrophoneFILTER_24
		{
			get { return _MicrophoneFILTER_24; }
			set { _MicrophoneFILTER_24 = value; }
		}

		public CMicrophoneFILTER_25 MicrophoneFILTER_25
		{
			get { return _MicrophoneFILTER_25; }
			set { _MicrophoneFILTER_25 = value; }
		}

		public CMicrophoneFILTER_26 MicrophoneFILTER_26
		{
			get { return _MicrophoneFILTER_26; }
			set { _MicrophoneFILTER_26 = value; }
		}

		public CMicrophoneFILTER_27 MicrophoneFILTER_27
		{
			get { return _MicrophoneFILTER_27; }
			set { _MicrophoneFILTER_27 = value; }
		}

		public CMicrophoneFILTER_28 MicrophoneFILTER_28
		{
			get { return _MicrophoneFILTER_28; }
			set { _MicrophoneFILTER_28 = value; }
		}

		public CMicrophoneFILTER_29 MicrophoneFILTER_29
		{
			get { return _MicrophoneFILTER_29; }
			set { _MicrophoneFILTER_29 = value; }
		}

		public CMicrophoneFILTER_30 MicrophoneFILTER_30
		{
			get { return _MicrophoneFILTER_30; }
			set { _MicrophoneFILTER_30 = value; }
		}

		public CMicrophoneFILTER_31 MicrophoneFILTER_31
		{
			get { return _MicrophoneFILTER_31; }
			set { _MicrophoneFILTER_31 = value; }
		}

		public CMicrophoneFILTER_32 MicrophoneFILTER_32
		{
			get { return _MicrophoneFILTER_32; }
			set { _MicrophoneFILTER_32 = value; }
		}

		public CMicrophoneLIMITER MicrophoneLIMITER
		{
			get { return _MicrophoneLIMITER; }
			set { _MicrophoneLIMITER = value; }
		}

		public virtual void SetDefaultValues()
		{
			ID = 0;
			_MicrophoneLEVEL.SetDefaultValues();
			_MicrophoneAEC.SetDefaultValues();
			_MicrophoneNC.SetDefaultValues();
			_MicrophoneAGC.SetDefaultValues();
			_MicrophoneALC.SetDefaultValues();
			_MicrophoneGATE.SetDefaultValues();
			_MicrophoneFILTER_1.SetDefaultValues();
			_MicrophoneFILTER_2.SetDefaultValues();
			_MicrophoneFILTER_3.SetDefaultValues();
			_MicrophoneFILTER_4.SetDefaultValues();
			_MicrophoneFILTER_5.SetDefaultValues();
			_MicrophoneFILTER_6.SetDefaultValues();
			_MicrophoneFILTER_7.SetDefaultValues();
			_MicrophoneFILTER_8.SetDefaultValues();
			_MicrophoneFILTER_9.SetDefaultValues();
			_MicrophoneFILTER_10.SetDefaultValues();
			_MicrophoneFILTER_11.SetDefaultValues();
			_MicrophoneFILTER_12.SetDefaultValues();
			_MicrophoneFILTER_13.SetDefaultValues();
			_MicrophoneFILTER_14.SetDefaultValues();
			_MicrophoneFILTER_15.SetDefaultValues();
			_MicrophoneFILTER_16.SetDefaultValues();
			_MicrophoneFILTER_17.SetDefaultValues();
			_MicrophoneFILTER_18.SetDefaultValues();
			_MicrophoneFILTER_19.SetDefaultValues();
			_MicrophoneFILTER_20.SetDefaultValues();
			_MicrophoneFILTER_21.SetDefaultValues();
			_MicrophoneFILTER_22.SetDefaultValues();
			_MicrophoneFILTER_23.SetDefaultValues();
			_MicrophoneFILTER_24.SetDefaultValues();
			_MicrophoneFILTER_25.SetDefaultValues();
			_MicrophoneFILTER_26.SetDefaultValues();
			_MicrophoneFILTER_27.SetDefaultValues();
			_MicrophoneFILTER_28.SetDefaultValues();
			_MicrophoneFILTER_29.SetDefaultValues();
			_MicrophoneFILTER_30.SetDefaultValues();
			_MicrophoneFILTER_31.SetDefaultValues();
			_MicrophoneFILTER_32.SetDefaultValues();
			_MicrophoneLIMITER.SetDefaultValues();
		}

		public void SetValues(CMicrophone microphone)
		{
			ID = microphone.ID;
			_MicrophoneLEVEL.SetValues(microphone.MicrophoneLEVEL);
			_MicrophoneAEC.SetValues(microphone.MicrophoneAEC);
			_MicrophoneNC.SetValues(microphone.MicrophoneNC);
			_MicrophoneAGC.SetValues(microphone.MicrophoneAGC);
			_MicrophoneALC.SetValues(microphone.MicrophoneALC);
			_MicrophoneGATE.SetValues(microphone.MicrophoneGATE);
			_MicrophoneFILTER_1.SetValues(microphone.MicrophoneFILTER_1);
			_MicrophoneFILTER_2.SetValues(microphone.MicrophoneFILTER_2);
			_MicrophoneFILTER_3.SetValues(microphone.MicrophoneFILTER_3);
			_MicrophoneFILTER_4.SetValues(microphone.MicrophoneFILTER_4);
			_MicrophoneFILTER_5.SetValues(microphone.MicrophoneFILTER_5);
			_MicrophoneFILTER_6.SetValues(microphone.MicrophoneFILTER_6);
			_MicrophoneFILTER_7.SetValues(microphone.MicrophoneFILTER_7);
			_MicrophoneFILTER_8.SetValues(microphone.MicrophoneFILTER_8);
			_MicrophoneFILTER_9.SetValues(microphone.MicrophoneFILTER_9);
			_MicrophoneFILTER_10.SetValues(microphone.MicrophoneFILTER_10);
			_MicrophoneFILTER_11.SetValues(microphone.MicrophoneFILTER_11);
			_MicrophoneFILTER_12.SetValues(microphone.MicrophoneFILTER_12);
			_MicrophoneFILTER_13.SetValues(microphone.MicrophoneFILTER_13);
			_MicrophoneFILTER_14.SetValues(microphone.MicrophoneFILTER_14);
			_MicrophoneFILTER_15.SetValues(microphone.MicrophoneFILTER_15);
			_MicrophoneFILTER_16.SetValues(microphone.MicrophoneFILTER_16);
			_MicrophoneFILTER_17.SetValues(microphone.MicrophoneFILTER_17);
			_MicrophoneFILTER_18.SetValues(microphone.MicrophoneFILTER_18);
			_MicrophoneFILTER_19.SetValues(microphone.MicrophoneFILTER_19);
			_MicrophoneFILTER_20.SetValues(microphone.MicrophoneFILTER_20);
			_MicrophoneFILTER_21.SetValues(microphone.MicrophoneFILTER_21);
			_MicrophoneFILTER_22.SetValues(microphone.MicrophoneFILTER_22);
			_MicrophoneFILTER_23.SetValues(microphone.MicrophoneFILTER_23);
			_MicrophoneFILTER_24.SetValues(microphone.MicrophoneFILTER_24);
			_MicrophoneFILTER_25.SetValues(microphone.MicrophoneFILTER_25);
			_MicrophoneFILTER_26.SetValues(microphone.MicrophoneFILTER_26);
			_MicrophoneFILTER_27.SetValues(microphone.MicrophoneFILTER_27);
			_MicrophoneFILTER_28.SetValues(microphone.MicrophoneFILTER_28);
			_MicrophoneFILTER_29.SetValues(microphone.MicrophoneFILTER_29);
			_MicrophoneFILTER_30.SetValues(microphone.MicrophoneFILTER_30);
			_MicrophoneFILTER_31.SetValues(microphone.MicrophoneFILTER_31);
			_MicrophoneFILTER_32.SetValues(microphone.MicrophoneFILTER_32);
			_MicrophoneLIMITER.SetValues(microphone.MicrophoneLIMITER);
		}

		public override bool Equals(object other)
		{
			return ((other is CMicrophone)
				&& (_MicrophoneID == ((CMicrophone)other)._MicrophoneID)
				&& _MicrophoneLEVEL.Equals(((CMicrophone)other)._MicrophoneLEVEL)
				&& _MicrophoneAEC.Equals(((CMicrophone)other)._MicrophoneAEC)
				&& _MicrophoneNC.Equals(((CMicrophone)other)._MicrophoneNC)
				&& _MicrophoneAGC.Equals(((CMicrophone)other)._MicrophoneAGC)
				&& _MicrophoneALC.Equals(((CMicrophone)other)._MicrophoneALC)
				&& _MicrophoneGATE.Equals(((CMicrophone)other)._MicrophoneGATE)
				&& _MicrophoneFILTER_1.Equals(((CMicrophone)other)._MicrophoneFILTER_1)
				&& _MicrophoneFILTER_2.Equals(((CMicrophone)other)._MicrophoneFILTER_2)
				&& _MicrophoneFILTER_3.Equals(((CMicrophone)other)._MicrophoneFILTER_3)
				&& _MicrophoneFILTER_4.Equals(((CMicrophone)other)._MicrophoneFILTER_4)
				&& _MicrophoneFILTER_5.Equals(((CMicrophone)other)._MicrophoneFILTER_5)
				&& _MicrophoneFILTER_6.Equals(((CMicrophone)other)._MicrophoneFILTER_6)
				&& _MicrophoneFILTER_7.Equals(((CMicrophone)other)._MicrophoneFILTER_7)
				&& _MicrophoneFILTER_8.Equals(((CMicrophone)other)._MicrophoneFILTER_8)
				&& _MicrophoneFILTER_9.Equals(((CMicrophone)other)._MicrophoneFILTER_9)
				&& _MicrophoneFILTER_10.Equals(((CMicrophone)other)._MicrophoneFILTER_10)
				&& _MicrophoneFILTER_11.Equals(((CMicrophone)other)._MicrophoneFILTER_11)
				&& _MicrophoneFILTER_12.Equals(((CMicrophone)other)._MicrophoneFILTER_12)
				&& _MicrophoneFILTER_13.Equals(((CMicrophone)other)._MicrophoneFILTER_13)
				&& _MicrophoneFILTER_14.Equals(((CMicrophone)other)._MicrophoneFILTER_14)
				&& _MicrophoneFILTER_15.Equals(((CMicrophone)other)._MicrophoneFILTER_15)
				&& _MicrophoneFILTER_16.Equals(((CMicrophone)other)._MicrophoneFILTER_16)
				&& _MicrophoneFILTER_17.Equals(((CMicrophone)other)._MicrophoneFILTER_17)
				&& _MicrophoneFILTER_18.Equals(((CMicrophone)other)._MicrophoneFILTER_18)
				&& _MicrophoneFILTER_19.Equals(((CMicrophone)other)._MicrophoneFILTER_19)
				&& _MicrophoneFILTER_20.Equals(((CMicrophone)other)._MicrophoneFILTER_20)
				&& _MicrophoneFILTER_21.Equals(((CMicrophone)other)._MicrophoneFILTER_21)
				&& _MicrophoneFILTER_22.Equals(((CMicrophone)other)._MicrophoneFILTER_22)
				&& _MicrophoneFILTER_23.Equals(((CMicrophone)other)._MicrophoneFILTER_23)
				&& _MicrophoneFILTER_24.Equals(((CMicrophone)other)._MicrophoneFILTER_24)
				&& _MicrophoneFILTER_25.Equals(((CMicrophone)other)._MicrophoneFILTER_25)
				&& _MicrophoneFILTER_26.Equals(((CMicrophone)other)._MicrophoneFILTER_26)
				&& _MicrophoneFILTER_27.Equals(((CMicrophone)other)._MicrophoneFILTER_27)
				&& _MicrophoneFILTER_28.Equals(((CMicrophone)other)._MicrophoneFILTER_28)
				&& _MicrophoneFILTER_29.Equals(((CMicrophone)other)._MicrophoneFILTER_29)
				&& _MicrophoneFILTER_30.Equals(((CMicrophone)other)._MicrophoneFILTER_30)
				&& _MicrophoneFILTER_31.Equals(((CMicrophone)other)._MicrophoneFILTER_31)
				&& _MicrophoneFILTER_32.Equals(((CMicrophone)other)._MicrophoneFILTER_32)
				&& _MicrophoneLIMITER.Equals(((CMicrophone)other)._MicrophoneLIMITER));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidID(_MicrophoneID)
				&& _MicrophoneLEVEL.IsValid()
				&& _MicrophoneAEC.IsValid()
				&& _MicrophoneNC.IsValid()
				&& _MicrophoneAGC.IsValid()
				&& _MicrophoneALC.IsValid()
				&& _MicrophoneGATE.IsValid()
				&& _MicrophoneFILTER_1.IsValid()
				&& _MicrophoneFILTER_2.IsValid()
				&& _MicrophoneFILTER_3.IsValid()
				&& _MicrophoneFILTER_4.IsValid()
				&& _MicrophoneFILTER_5.IsValid()
				&& _MicrophoneFILTER_6.IsValid()
				&& _MicrophoneFILTER_7.IsValid()
				&& _MicrophoneFILTER_8.IsValid()
				&& _MicrophoneFILTER_9.IsValid()
				&& _MicrophoneFILTER_10.IsValid()
				&& _MicrophoneFILTER_11.IsValid()
				&& _MicrophoneFILTER_12.IsValid()
				&& _MicrophoneFILTER_13.IsValid()
				&& _MicrophoneFILTER_14.IsValid()
				&& _MicrophoneFILTER_15.IsValid()
				&& _MicrophoneFILTER_16.IsValid()
				&& _MicrophoneFILTER_17.IsValid()
				&& _MicrophoneFILTER_18.IsValid()
				&& _MicrophoneFILTER_19.IsValid()
				&& _MicrophoneFILTER_20.IsValid()
				&& _MicrophoneFILTER_21.IsValid()
				&& _MicrophoneFILTER_22.IsValid()
				&& _MicrophoneFILTER_23.IsValid()
				&& _MicrophoneFILTER_24.IsValid()
				&& _MicrophoneFILTER_25.IsValid()
				&& _MicrophoneFILTER_26.IsValid()
				&& _MicrophoneFILTER_27.IsValid()
				&& _MicrophoneFILTER_28.IsValid()
				&& _MicrophoneFILTER_29.IsValid()
				&& _MicrophoneFILTER_30.IsValid()
				&& _MicrophoneFILTER_31.IsValid()
				&& _MicrophoneFILTER_32.IsValid()
				&& _MicrophoneLIMITER.IsValid());
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 11 is Constants.EDataType.Microphone.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.Microphone, 2);
			try
			{
				C1Packet.SPayload[] blocks = new C1Packet.SPayload[39];
				_MicrophoneLEVEL.GetPayloadData(out blocks[0]);
				_MicrophoneAEC.GetPayloadData(out blocks[1]);
				_MicrophoneNC.GetPayloadData(out blocks[2]);
				_MicrophoneAGC.GetPayloadData(out blocks[3]);
				_MicrophoneALC.GetPayloadData(out blocks[4]);
				_MicrophoneGATE.GetPayloadData(out blocks[5]);
				_MicrophoneFILTER_1.GetPayloadData(out blocks[6]);
				_MicrophoneFILTER_2.GetPayloadData(out blocks[7]);
				_MicrophoneFILTER_3.GetPayloadData(out blocks[8]);
				_MicrophoneFILTER_4.GetPayloadData(out blocks[9]);
				_MicrophoneFILTER_5.GetPayloadData(out blocks[10]);
				_MicrophoneFILTER_6.GetPayloadData(out blocks[11]);
				_MicrophoneFILTER_7.GetPayloadData(out blocks[12]);
				_MicrophoneFILTER_8.GetPayloadData(out blocks[13]);
				_MicrophoneFILTER_9.GetPayloadData(out blocks[14]);
				_MicrophoneFILTER_10.GetPayloadData(out blocks[15]);
				_MicrophoneFILTER_11.GetPayloadData(out blocks[16]);
				_MicrophoneFILTER_12.GetPayloadData(out blocks[17]);
				_MicrophoneFILTER_13.GetPayloadData(out blocks[18]);
				_MicrophoneFILTER_14.GetPayloadData(out blocks[19]);
				_MicrophoneFILTER_15.GetPayloadData(out blocks[20]);
				_MicrophoneFILTER_16.GetPayloadData(out blocks[21]);
				_MicrophoneFILTER_17.GetPayloadData(out blocks[22]);
				_MicrophoneFILTER_18.GetPayloadData(out blocks[23]);
				_MicrophoneFILTER_19.GetPayloadData(out blocks[24]);
				_MicrophoneFILTER_20.GetPayloadData(out blocks[25]);
				_MicrophoneFILTER_21.GetPayloadData(out blocks[26]);
				_MicrophoneFILTER_22.GetPayloadData(out blocks[27]);
				_MicrophoneFILTER_23.GetPayloadData(out blocks[28]);
				_MicrophoneFILTER_24.GetPayloadData(out blocks[29]);
				_MicrophoneFILTER_25.GetPayloadData(out blocks[30]);
				_MicrophoneFILTER_26.GetPayloadData(out blocks[31]);
				_MicrophoneFILTER_27.GetPayloadData(out blocks[32]);
				_MicrophoneFILTER_28.GetPayloadData(out blocks[33]);
				_MicrophoneFILTER_29.GetPayloadData(out blocks[34]);
				_MicrophoneFILTER_30.GetPayloadData(out blocks[35]);
				_MicrophoneFILTER_31.GetPayloadData(out blocks[36]);
				_MicrophoneFILTER_32.GetPayloadData(out blocks[37]);
				_MicrophoneLIMITER.GetPayloadData(out blocks[38]);
				UInt32 payloadLength = 4;
				foreach (C1Packet.SPayload block in blocks)
				{
					payloadLength += block.Header.PayloadLength;
				}
				payload.Payload = new byte[payloadLength];
				UInt32 payloadOffSet = 0;
				BitConverter.GetBytes(_MicrophoneID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.Microphone)
			{
				try
				{
					UInt32 index = 0;
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					}
					index += 4;
					_MicrophoneLEVEL.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneAEC.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneNC.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneAGC.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneALC.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneGATE.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_1.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_2.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_3.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_4.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_5.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_6.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_7.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_8.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_9.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_10.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_11.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_12.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_13.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_14.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_15.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_16.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_17.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_18.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_19.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_20.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_21.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_22.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_23.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_24.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_25.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_26.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_27.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_28.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_29.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_30.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_31.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneFILTER_32.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_MicrophoneLIMITER.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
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
			string configBeginning = string.Format("{0},{1},", Constants.Microphone_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneLEVEL.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneAEC.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneNC.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneAGC.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneALC.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneGATE.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_1.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_2.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_3.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_4.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_5.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_6.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_7.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_8.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_9.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_10.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_11.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_12.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_13.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_14.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_15.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_16.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_17.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_18.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_19.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_20.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_21.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_22.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_23.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_24.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_25.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_26.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_27.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_28.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_29.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_30.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_31.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneFILTER_32.GetEPAConfigString(configBeginning, ref configString);
			_MicrophoneLIMITER.GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.Microphone_BlockNumber, ID);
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
