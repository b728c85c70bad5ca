/*
 * Holds one signal generator's settings in a packed struct, checks every write against static
 * per-field limits, and converts the settings to and from a byte payload. Each public setter runs
 * the matching IsValid check and stores the value only when it passes, then raises
 * PropertyChanged; a rejected value is dropped without an error. SetDefaultValues, SetValues and
 * SetPayloadData all write through these setters, so the same limits apply to defaults, copies and
 * decoded bytes. A CLocationID path places the object: GetLocalObject and SetLocalObject match a
 * requested path against it, and GetValue and SetValue then read or write one field chosen by its
 * numeric property ID.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
	/// <summary>
	/// PropertyChanged is raised by every setter that accepts a value, even when the new value
	/// equals the old one, because no setter compares before storing.
	/// </summary>
	public class CSignalGenerator : ISignalGenerator, INotifyPropertyChanged
	{
		#region Structures

		/// <summary>
		/// With Pack=1 no padding is inserted, so the marshaled size is 23 bytes
		/// (4+1+4+2+1+4+1+2+2+2), the same as the fixed part GetPayloadData writes, and the fields
		/// appear in the same order as the bytes written there.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SSignalGenerator
		{
			public float		Frequency;
			public byte			SignalGeneratorType;
			public float		Amplitude;
			public UInt16		SweepRate;
			public byte			SweepRepeat;
			public UInt32		ID;
			public byte			Enable;
			public UInt16		SweepEndFrequency;
			public UInt16		SweepIncrementFrequency;
			public UInt16		SweepStartFrequency;
		}

		#endregion
		#region Member Variables

		/// <summary>
		/// Backing storage for all ten fields; the properties read it directly and write it only
		/// after validation, and Equals compares these raw fields.
		/// </summary>
		SSignalGenerator	_SignalGenerator = new SSignalGenerator();
		/// <summary>
		/// Location path of this object; GetLocalObject and SetLocalObject compare requested paths
		/// against its nodes, and GetPayloadData appends its serialized form after the 23 fixed
		/// bytes.
		/// </summary>
		CLocationID			_LocationID = new CLocationID();

		#endregion
		#region Constructors and Destructor

		/// <summary>
		/// Runs SetDefaultValues so every field passes through its setter once; no handler can be
		/// attached yet, so the PropertyChanged events raised here reach no one.
		/// </summary>
		public CSignalGenerator()
		{
			this.SetDefaultValues();
		}

		/// <summary>
		/// Chains to the default constructor first, so defaults are in place before SetValues
		/// copies the source; the location is copied through a payload round trip into this
		/// object's own CLocationID instead of sharing the source's instance.
		/// </summary>
		public CSignalGenerator(CSignalGenerator signalgenerator) : this()
		{
			this.SetValues(signalgenerator);
		}

		~CSignalGenerator()
		{
		}

		#endregion
		#region Properties

		// Frequency
		public float Frequency
		{
			get { return _SignalGenerator.Frequency; }
			set 
			{
				// The same pattern holds for every setter below: validate, store into the struct,
				// then notify. A NaN frequency makes the validator throw OverflowException rather
				// than return false.
				if (true == this.IsValidFrequency(value))
				{
					_SignalGenerator.Frequency = value;
					this.OnPropertyChanged("Frequency");
				}
			}
		}
		/// <summary>
		/// Limits and metadata for Frequency; IsValidFrequency reads Min, Max and Increment, and
		/// Frequency_PropertyID is the key that GetValue and SetValue switch on.
		/// </summary>
		public static float Frequency_Max
		{
			get { return 20000; }
		}
		public static float Frequency_Min
		{
			get { return 20; }
		}
		public static float Frequency_Default
		{
			get { return 1000; }
		}
		public static float Frequency_Increment
		{
			// A step of one hundredth; multiplied by 1000 and rounded in IsValidFrequency it
			// becomes 10, the divisor used there.
			get { return (float)0.010000; }
		}
		public static byte Frequency_Precision
		{
			get { return 2; }
		}
		public static bool Frequency_ReadOnly
		{
			get { return false; }
		}
		public static uint Frequency_ArrayCount
		{
			get { return 0; }
		}
		public static String Frequency_Description
		{
			get { return "Frequency will set the frequency level."; }
		}
		public static UInt32 Frequency_PropertyID
		{
			get { return 29; }
		}

		// SignalGeneratorType
		public byte SignalGeneratorType
		{
			get { return _SignalGenerator.SignalGeneratorType; }
			set 
			{
				if (true == this.IsValidSignalGeneratorType(value))
				{
					_SignalGenerator.SignalGeneratorType = value;
					this.OnPropertyChanged("SignalGeneratorType");
				}
			}
		}
		/// <summary>
		/// With limits 1 to 4 and a step of 1, every value in that range passes
		/// IsValidSignalGeneratorType.
		/// </summary>
		public static byte SignalGeneratorType_Max
		{
			get { return 4; }
		}
		public static byte SignalGeneratorType_Min
		{
			get { return 1; }
		}
		public static byte SignalGeneratorType_Default
		{
			get { return 1; }
		}
		public static byte SignalGeneratorType_Increment
		{
			get { return 1; }
		}
		public static byte SignalGeneratorType_Precision
		{
			get { return 1; }
		}
		public static bool SignalGeneratorType_ReadOnly
		{
			get { return false; }
		}
		public static uint SignalGeneratorType_ArrayCount
		{
			get { return 0; }
		}
		public static String SignalGeneratorType_Description
		{
			get { return "SignalGeneratorType will set the type of signal to generate. 1 = tone, 2 = white noise, 3 = pink noise, 4 = Swept Sine."; }
		}
		public static UInt32 SignalGeneratorType_PropertyID
		{
			get { return 80; }
		}

		// Amplitude
		public float Amplitude
		{
			get { return _SignalGenerator.Amplitude; }
			set 
			{
				if (true == this.IsValidAmplitude(value))
				{
					_SignalGenerator.Amplitude = value;
					this.OnPropertyChanged("Amplitude");
				}
			}
		}
		/// <summary>
		/// Amplitude spans -60 to 20 inclusive; IsValidAmplitude compares against these as floats
		/// but tests the step on truncated integers.
		/// </summary>
		public static float Amplitude_Max
		{
			get { return 20; }
		}
		public static float Amplitude_Min
		{
			get { return -60; }
		}
		public static float Amplitude_Default
		{
			get { return 0; }
		}
		public static float Amplitude_Increment
		{
			get { return 1; }
		}
		public static byte Amplitude_Precision
		{
			get { return 2; }
		}
		public static bool Amplitude_ReadOnly
		{
			get { return false; }
		}
		public static uint Amplitude_ArrayCount
		{
			get { return 0; }
		}
		public static String Amplitude_Description
		{
			get { return "Amplitude will set the level of the signal generated."; }
		}
		public static UInt32 Amplitude_PropertyID
		{
			get { return 81; }
		}

		// SweepRate
		public UInt16 SweepRate
		{
			get { return _SignalGenerator.SweepRate; }
			set 
			{
				if (true == this.IsValidSweepRate(value))
				{
					_SignalGenerator.SweepRate = value;
					this.OnPropertyChanged("SweepRate");
				}
			}
		}
		public static UInt16 SweepRate_Max
		{
			// With Min 10 and Increment 100, the accepted rates are 10, 110, 210 and so on up to
			// 19910, plus 20000 itself through the Max exception in IsValidSweepRate.
			get { return 20000; }
		}
		public static UInt16 SweepRate_Min
		{
			get { return 10; }
		}
		public static UInt16 SweepRate_Default
		{
			get { return 10; }
		}
		public static UInt16 SweepRate_Increment
		{
			get { return 100; }
		}
		public static byte SweepRate_Precision
		{
			get { return 1; }
		}
		public static bool SweepRate_ReadOnly
		{
			get { return false; }
		}
		public static uint SweepRate_ArrayCount
		{
			get { return 0; }
		}
		public static String SweepRate_Description
		{
			get { return "SweepRate will set the rate in which the tone of the signal generator will increment during the sweep in ms."; }
		}
		public static UInt32 SweepRate_PropertyID
		{
			get { return 82; }
		}

		// SweepRepeat
		public byte SweepRepeat
		{
			get { return _SignalGenerator.SweepRepeat; }
			set 
			{
				if (true == this.IsValidSweepRepeat(value))
				{
					_SignalGenerator.SweepRepeat = value;
					this.OnPropertyChanged("SweepRepeat");
				}
			}
		}
		public static byte SweepRepeat_Max
		{
			// Only 0 and 1 pass IsValidSweepRepeat.
			get { return 1; }
		}
		public static byte SweepRepeat_Min
		{
			get { return 0; }
		}
		public static byte SweepRepeat_Default
		{
			get { return 0; }
		}
		public static byte SweepRepeat_Increment
		{
			get { return 1; }
		}
		public static byte SweepRepeat_Precision
		{
			get { return 1; }
		}
		public static bool SweepRepeat_ReadOnly
		{
			get { return false; }
		}
		public static uint SweepRepeat_ArrayCount
		{
			get { return 0; }
		}
		public static String SweepRepeat_Description
		{
			get { return "SweepRepeat will state whether the sweep is to repeat. 0 = repeat off, 1 = repeat on."; }
		}
		public static UInt32 SweepRepeat_PropertyID
		{
			get { return 83; }
		}

		// ID
		public UInt32 ID
		{
			get { return _SignalGenerator.ID; }
			set 
			{
				if (true == this.IsValidID(value))
				{
					_SignalGenerator.ID = value;
					this.OnPropertyChanged("ID");
				}
			}
		}
		public static UInt32 ID_Max
		{
			// Top of the ID range; IDs above it, up to UInt32.MaxValue, fail IsValidID and are not
			// stored.
			get { return 0xffffff00; }
		}
		public static UInt32 ID_Min
		{
			get { return 0; }
		}
		public static UInt32 ID_Default
		{
			get { return 0; }
		}
		public static UInt32 ID_Increment
		{
			get { return 1; }
		}
		public static byte ID_Precision
		{
			get { return 1; }
		}
		public static bool ID_ReadOnly
		{
			get { return false; }
		}
		public static uint ID_ArrayCount
		{
			get { return 0; }
		}
		public static String ID_Description
		{
			get { return "ID is a value that will uniquely identify an object."; }
		}
		public static UInt32 ID_PropertyID
		{
			get { return 154; }
		}

		// Enable
		public byte Enable
		{
			get { return _SignalGenerator.Enable; }
			set 
			{
				// A value of 2 is not stored. It flips the current state instead: 0 becomes 1 and
				// any other stored value is decremented, so the field only ever holds 0 or 1.
				// Values 0 and 1 are stored as given, and PropertyChanged fires in every accepted
				// case.
				if (this.IsValidEnable(value))
				{
					if (value == 2)
					{
						if (_SignalGenerator.Enable == 0)
						{
							++_SignalGenerator.Enable;
						}
						else
						{
							--_SignalGenerator.Enable;
						}
					}
					else 
					{
						_SignalGenerator.Enable = value;
					}

					this.OnPropertyChanged("Enable");
				}
			}
		}
		/// <summary>
		/// Max is 2 only so that the toggle request passes IsValidEnable; the stored value never
		/// reaches 2.
		/// </summary>
		public static byte Enable_Max
		{
			get { return 2; }
		}
		public static byte Enable_Min
		{
			get { return 0; }
		}
		public static byte Enable_Default
		{
			get { return 0; }
		}
		public static byte Enable_Increment
		{
			get { return 1; }
		}
		public static byte Enable_Precision
		{
			get { return 1; }
		}
		public static bool Enable_ReadOnly
		{
			get { return false; }
		}
		public static uint Enable_ArrayCount
		{
			get { return 0; }
		}
		public static String Enable_Description
		{
			get { return "Enable will enable the signal generator."; }
		}
		public static UInt32 Enable_PropertyID
		{
			get { return 65608; }
		}

		// SweepEndFrequency
		public UInt16 SweepEndFrequency
		{
			get { return _SignalGenerator.SweepEndFrequency; }
			set 
			{
				if (true == this.IsValidSweepEndFrequency(value))
				{
					_SignalGenerator.SweepEndFrequency = value;
					this.OnPropertyChanged("SweepEndFrequency");
				}
			}
		}
		public static UInt16 SweepEndFrequency_Max
		{
			// With Min 20 and Increment 100, the accepted values are 20, 120 and so on up to
			// 21920, plus 22000 through the Max exception.
			get { return 22000; }
		}
		public static UInt16 SweepEndFrequency_Min
		{
			get { return 20; }
		}
		public static UInt16 SweepEndFrequency_Default
		{
			get { return 0; }
		}
		public static UInt16 SweepEndFrequency_Increment
		{
			get { return 100; }
		}
		public static byte SweepEndFrequency_Precision
		{
			get { return 1; }
		}
		public static bool SweepEndFrequency_ReadOnly
		{
			get { return false; }
		}
		public static uint SweepEndFrequency_ArrayCount
		{
			get { return 0; }
		}
		public static String SweepEndFrequency_Description
		{
			get { return "SweepEndFrequency will set the frequency in which to end the sweep of the signal generator."; }
		}
		public static UInt32 SweepEndFrequency_PropertyID
		{
			get { return 65609; }
		}

		// SweepIncrementFrequency
		public UInt16 SweepIncrementFrequency
		{
			get { return _SignalGenerator.SweepIncrementFrequency; }
			set 
			{
				if (true == this.IsValidSweepIncrementFrequency(value))
				{
					_SignalGenerator.SweepIncrementFrequency = value;
					this.OnPropertyChanged("SweepIncrementFrequency");
				}
			}
		}
		public static UInt16 SweepIncrementFrequency_Max
		{
			get { return 22000; }
		}
		public static UInt16 SweepIncrementFrequency_Min
		{
			// Min 1 shifts the step grid, so the accepted values are 1, 101, 201 and so on up to
			// 21901, plus 22000.
			get { return 1; }
		}
		public static UInt16 SweepIncrementFrequency_Default
		{
			get { return 0; }
		}
		public static UInt16 SweepIncrementFrequency_Increment
		{
			get { return 100; }
		}
		public static byte SweepIncrementFrequency_Precision
		{
			get { return 1; }
		}
		public static bool SweepIncrementFrequency_ReadOnly
		{
			get { return false; }
		}
		public static uint SweepIncrementFrequency_ArrayCount
		{
			get { return 0; }
		}
		public static String SweepIncrementFrequency_Description
		{
			get { return "SweepIncrementFrequency will set the incremental steps the sweep of the signal generator will make."; }
		}
		public static UInt32 SweepIncrementFrequency_PropertyID
		{
			get { return 65610; }
		}

		// SweepStartFrequency
		public UInt16 SweepStartFrequency
		{
			get { return _SignalGenerator.SweepStartFrequency; }
			set 
			{
				if (true == this.IsValidSweepStartFrequency(value))
				{
					_SignalGenerator.SweepStartFrequency = value;
					this.OnPropertyChanged("SweepStartFrequency");
				}
			}
		}
		public static UInt16 SweepStartFrequency_Max
		{
			get { return 22000; }
		}
		public static UInt16 SweepStartFrequency_Min
		{
			get { return 20; }
		}
		public static UInt16 SweepStartFrequency_Default
		{
			get { return 0; }
		}
		public static UInt16 SweepStartFrequency_Increment
		{
			get { return 100; }
		}
		public static byte SweepStartFrequency_Precision
		{
			get { return 1; }
		}
		public static bool SweepStartFrequency_ReadOnly
		{
			get { return true; }
		}
		public static uint SweepStartFrequency_ArrayCount
		{
			get { return 0; }
		}
		public static String SweepStartFrequency_Description
		{
			get { return "SweepStartFrequency will set the frequency in which to start the sweep of the signal generator."; }
		}
		public static UInt32 SweepStartFrequency_PropertyID
		{
			get { return 65611; }
		}

		// LocationID
		public CLocationID LocationID
		{
			get { return _LocationID; }
			// Replaces the reference as given, with no validation and no PropertyChanged; path
			// matching and serialization then use whatever object it holds.
			set { _LocationID = value; }
		}

		#endregion
		#region Methods

		/// <summary>
		/// Assigns through the setters rather than the struct, so each default passes its validator
		/// and raises PropertyChanged when accepted. It is virtual so a derived type can reset more
		/// state; the location is reset by its own method.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			this.Frequency = 1000;
			this.SignalGeneratorType = 1;
			this.Amplitude = 0;
			this.SweepRate = 10;
			this.SweepRepeat = 0;
			this.ID = 0;
			this.Enable = 0;
			this.SweepEndFrequency = 0;
			this.SweepIncrementFrequency = 0;
			this.SweepStartFrequency = 0;

			this.LocationID.SetDefaultValues();
		}

		/// <summary>
		/// Copies field by field through the setters, so the source's values are checked again and
		/// each accepted one raises PropertyChanged. Enable arrives as 0 or 1, which the setter
		/// stores directly. The location is serialized from the source and decoded into this
		/// object's CLocationID with isCopy false, so the ID nodes come across too. A null source
		/// throws NullReferenceException.
		/// </summary>
		public void SetValues(CSignalGenerator signalgenerator)
		{
			this.Frequency					= signalgenerator.Frequency;
			this.SignalGeneratorType		= signalgenerator.SignalGeneratorType;
			this.Amplitude					= signalgenerator.Amplitude;
			this.SweepRate					= signalgenerator.SweepRate;
			this.SweepRepeat				= signalgenerator.SweepRepeat;
			this.ID							= signalgenerator.ID;
			this.Enable						= signalgenerator.Enable;
			this.SweepEndFrequency			= signalgenerator.SweepEndFrequency;
			this.SweepIncrementFrequency	= signalgenerator.SweepIncrementFrequency;
			this.SweepStartFrequency		= signalgenerator.SweepStartFrequency;
			C1Packet.SPayload				locationpayload;
			signalgenerator.LocationID.GetPayloadData(out locationpayload);
			this.LocationID.SetPayloadData(locationpayload, false);
		}
		/// <summary>
		/// Two instances are equal when all ten stored fields match exactly, with floats compared
		/// by ==, and their CLocationID objects report equality. Anything that is not a
		/// CSignalGenerator, including null, gives false.
		/// </summary>
		public override bool Equals(Object other)
		{
			return ((other is CSignalGenerator) && 
					(_SignalGenerator.Frequency == ((CSignalGenerator)other)._SignalGenerator.Frequency) && 
					(_SignalGenerator.SignalGeneratorType == ((CSignalGenerator)other)._SignalGenerator.SignalGeneratorType) && 
					(_SignalGenerator.Amplitude == ((CSignalGenerator)other)._SignalGenerator.Amplitude) && 
					(_SignalGenerator.SweepRate == ((CSignalGenerator)other)._SignalGenerator.SweepRate) && 
					(_SignalGenerator.SweepRepeat == ((CSignalGenerator)other)._SignalGenerator.SweepRepeat) && 
					(_SignalGenerator.ID == ((CSignalGenerator)other)._SignalGenerator.ID) && 
					(_SignalGenerator.Enable == ((CSignalGenerator)other)._SignalGenerator.Enable) && 
					(_SignalGenerator.SweepEndFrequency == ((CSignalGenerator)other)._SignalGenerator.SweepEndFrequency) && 
					(_SignalGenerator.SweepIncrementFrequency == ((CSignalGenerator)other)._SignalGenerator.SweepIncrementFrequency) && 
					(_SignalGenerator.SweepStartFrequency == ((CSignalGenerator)other)._SignalGenerator.SweepStartFrequency) && 
					(this._LocationID.Equals(((CSignalGenerator)other)._LocationID)));
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public virtual bool IsValid()
		{
			return ((true == this.IsValidFrequency(_SignalGenerator.Frequency)) ||
					(true == this.IsValidSignalGeneratorType(_SignalGenerator.SignalGeneratorType)) ||
					(true == this.IsValidAmplitude(_SignalGenerator.Amplitude)) ||
					(true == this.IsValidSweepRate(_SignalGenerator.SweepRate)) ||
					(true == this.IsValidSweepRepeat(_SignalGenerator.SweepRepeat)) ||
					(true == this.IsValidID(_SignalGenerator.ID)) ||
					(true == this.IsValidEnable(_SignalGenerator.Enable)) ||
					(true == this.IsValidSweepEndFrequency(_SignalGenerator.SweepEndFrequency)) ||
					(true == this.IsValidSweepIncrementFrequency(_SignalGenerator.SweepIncrementFrequency)) ||
					(true == this.IsValidSweepStartFrequency(_SignalGenerator.SweepStartFrequency)));
		}

		/// <summary>
		/// Serializes the location first so its length is known. It then sizes the buffer as 23
		/// fixed bytes plus that length and writes the fields in struct order with BitConverter,
		/// which uses the machine's byte order. Any exception is caught and reported as false, and
		/// payload may then be only partly filled.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool							rv = true;

			// The header is set before the try, so payload is assigned even when serialization
			// fails later.
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.SignalGenerator, 1);

			try
			{
				C1Packet.SPayload					LocationIDPayload;

				this._LocationID.GetPayloadData(out LocationIDPayload);

				uint			CurrentOffset = 0;
				// For example, a location payload length of 12 gives a 35-byte buffer.
				uint			PayloadSize = 23 + LocationIDPayload.Header.PayloadLength;
				
				// Byte layout written below: Frequency 0–3, SignalGeneratorType 4, Amplitude 5–8,
				// SweepRate 9–10, SweepRepeat 11, ID 12–15, Enable 16, SweepEndFrequency 17–18,
				// SweepIncrementFrequency 19–20, SweepStartFrequency 21–22, and the location from
				// 23.
				payload.Payload = new Byte[PayloadSize];

				// copy the data
			
				BitConverter.GetBytes(_SignalGenerator.Frequency).CopyTo(payload.Payload, CurrentOffset);
				CurrentOffset += sizeof(float);


				payload.Payload[CurrentOffset++] = _SignalGenerator.SignalGeneratorType;


				BitConverter.GetBytes(_SignalGenerator.Amplitude).CopyTo(payload.Payload, CurrentOffset);
				CurrentOffset += sizeof(float);

				BitConverter.GetBytes(_SignalGenerator.SweepRate).CopyTo(payload.Payload, CurrentOffset);
				CurrentOffset += sizeof(UInt16);


				payload.Payload[CurrentOffset++] = _SignalGenerator.SweepRepeat;


				BitConverter.GetBytes(_SignalGenerator.ID).CopyTo(payload.Payload, CurrentOffset);
				CurrentOffset += sizeof(UInt32);


				// Enable is written as the stored byte, so it is always 0 or 1 on the wire when
				// produced here.
				payload.Payload[CurrentOffset++] = _SignalGenerator.Enable;


				BitConverter.GetBytes(_SignalGenerator.SweepEndFrequency).CopyTo(payload.Payload, CurrentOffset);
				CurrentOffset += sizeof(UInt16);

				BitConverter.GetBytes(_SignalGenerator.SweepIncrementFrequency).CopyTo(payload.Payload, CurrentOffset);
				CurrentOffset += sizeof(UInt16);

				BitConverter.GetBytes(_SignalGenerator.SweepStartFrequency).CopyTo(payload.Payload, CurrentOffset);
				CurrentOffset += sizeof(UInt16);

				// CLocationID extensible property
				C1Packet.PayloadToByteArray(LocationIDPayload).CopyTo(payload.Payload, CurrentOffset);
				CurrentOffset += LocationIDPayload.Header.PayloadLength;

				// Runs only after every byte is written, so it sees the finished buffer; an
				// exception earlier skips it.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				rv = false;
			}

			return rv;
		}
		
		/// <summary>
		/// Accepts only a payload whose header type is SignalGenerator; any other type returns
		/// false and changes nothing. Fields are read at the same offsets GetPayloadData writes and
		/// assigned through the setters, so an out-of-range byte is dropped while the other fields
		/// still apply. A buffer too short for an offset makes BitConverter throw, which is caught
		/// as false; fields decoded before that point stay changed.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool					rv = true;

			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.SignalGenerator)
			{
				try
				{
					// copy the data

					uint				CurrentOffset = 0;
					
					this.Frequency = BitConverter.ToSingle(payload.Payload, (int)CurrentOffset);
					CurrentOffset += sizeof(float);


					this.SignalGeneratorType = payload.Payload[CurrentOffset++];


					this.Amplitude = BitConverter.ToSingle(payload.Payload, (int)CurrentOffset);
					CurrentOffset += sizeof(float);

					this.SweepRate = BitConverter.ToUInt16(payload.Payload, (int)CurrentOffset);
					CurrentOffset += sizeof(UInt16);


					this.SweepRepeat = payload.Payload[CurrentOffset++];


					// With isCopy true the ID bytes are skipped, but the offset still advances by
					// 4 so later fields stay aligned, and the object keeps its own ID.
					if (isCopy == false)
					{
						this.ID = BitConverter.ToUInt32(payload.Payload, (int)CurrentOffset);
					}
					CurrentOffset += sizeof(UInt32);


					// A byte of 2 here toggles Enable instead of storing 2, as in the setter.
					this.Enable = payload.Payload[CurrentOffset++];


					this.SweepEndFrequency = BitConverter.ToUInt16(payload.Payload, (int)CurrentOffset);
					CurrentOffset += sizeof(UInt16);

					this.SweepIncrementFrequency = BitConverter.ToUInt16(payload.Payload, (int)CurrentOffset);
					CurrentOffset += sizeof(UInt16);

					this.SweepStartFrequency = BitConverter.ToUInt16(payload.Payload, (int)CurrentOffset);
					CurrentOffset += sizeof(UInt16);
					// CLocationID extensible property
					if (isCopy == false)
					{
						// Reading starts at offset 23, and CurrentOffset is passed by ref. With
						// isCopy true the location is not read at all, so the object keeps its own
						// place in the tree.
						C1Packet.SPayload						_LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref CurrentOffset);

						this._LocationID.SetPayloadData(_LocationIDPayload, isCopy);
					}
				}
				catch
				{
					rv = false;
				}
			}
			else
			{
				rv = false;
			 }
			return rv;
		}

		/// <summary>
		/// Builds this object's path from the given ancestor nodes plus one node for itself, made
		/// of its ID and the SignalGenerator object type. For example, two ancestors give Count 3
		/// with this node last. The ID is copied at call time, so setting ID afterwards leaves the
		/// path node unchanged. With addNode false nothing happens; when it is true, nodes must be
		/// non-null.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode)
			{
				CIDNode					node = new CIDNode();
				node.ObjectID = this.ID;
				node.Type = (ushort)Constants.EObjects.SignalGenerator;
				CIDNode[]				idnode = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					idnode[i] = nodes[i];
				}
				idnode[idnode.Length - 1] = node;
				this.LocationID.VersionNumber = 1;
				this.LocationID.Count = (byte)idnode.Length;
				this.LocationID.IDNode = idnode;
				C1Packet.SPayload		locationpayload;
				this.LocationID.GetPayloadData(out locationpayload);
				// TotalSize comes from a fresh serialization made after Count and IDNode are set,
				// so it reflects the new path.
				this.LocationID.TotalSize = locationpayload.Header.PayloadLength;
			}
		}

		/// <summary>
		/// Treats this object's path as a prefix of the requested one. Its Count must not exceed
		/// the request's, and each of its nodes must equal the request's node at the same index. An
		/// exact-length match returns this, a longer request goes to GetLocalObjectFromChild, and
		/// any mismatch returns null. For example, own path [A, B] returns this for request [A, B],
		/// goes through the child hook for [A, B, C], and returns null for [A, X].
		/// </summary>
		public virtual Object GetLocalObject(CLocationID locationid)
		{
			Object						rv = null;

			CLocationID					_LocationID = this.LocationID;

			if (_LocationID.Count <= locationid.Count)
			{
				bool					equals = true;

				for (ushort i = 0; i < _LocationID.Count; i++)
				{
					if (_LocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)
					{
						equals = false;
						break;
					}
				}

				if (equals == true)
				{
					if (locationid.Count > _LocationID.Count)
					{
						rv = this.GetLocalObjectFromChild(locationid);
					}
					else
					{
						rv = this;
					}
				}
			}
			
			return rv;
		}

		/// <summary>
		/// Uses the same prefix test as GetLocalObject. On an exact match it returns true after
		/// copying obj into this object with SetValues, but only when obj is a CSignalGenerator;
		/// any other obj gives false. Longer paths go to SetLocalObjectToChild.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid, Object obj)
		{
			bool						rv = false;

			CLocationID					_LocationID = this.LocationID;

			if (_LocationID.Count <= locationid.Count)
			{
				bool					equals = true;

				for (ushort i = 0; i < _LocationID.Count; i++)
				{
					if (_LocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)
					{
						equals = false;
						break;
					}
				}

				if (equals == true)
				{
					if (locationid.Count > _LocationID.Count)
					{
						rv = this.SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						if (obj is CSignalGenerator)
						{
							this.SetValues((CSignalGenerator)obj);
							rv = true;
						}
					}
				}
			}

			return rv;
		}

		/// <summary>
		/// Resolves the location first and returns null when nothing matches. The case labels are
		/// the *_PropertyID values declared above; an unknown ID returns null. The result is the
		/// field boxed in its own type, for example a byte for Enable and a float for Frequency.
		/// </summary>
		public virtual Object GetValue(CLocationID locationid, UInt32 propertyid)
		{
			Object						rv = null;

			Object						localobj = this.GetLocalObject(locationid);

			if (localobj != null)
			{
				if (localobj is CSignalGenerator)
				{
					switch (propertyid)
					{
						case 29:
						{
							rv = this.Frequency;
						}
						break;

						case 80:
						{
							rv = this.SignalGeneratorType;
						}
						break;

						case 81:
						{
							rv = this.Amplitude;
						}
						break;

						case 82:
						{
							rv = this.SweepRate;
						}
						break;

						case 83:
						{
							rv = this.SweepRepeat;
						}
						break;

						case 154:
						{
							rv = this.ID;
						}
						break;

						case 65608:
						{
							rv = this.Enable;
						}
						break;

						case 65609:
						{
							rv = this.SweepEndFrequency;
						}
						break;

						case 65610:
						{
							rv = this.SweepIncrementFrequency;
						}
						break;

						case 65611:
						{
							rv = this.SweepStartFrequency;
						}
						break;
					}
				}
			}

			return rv;
		}

		/// <summary>
		/// Converts value to the field's type with Convert and assigns it through the setter. It
		/// returns true whenever the location resolves to a CSignalGenerator, even for an unknown
		/// ID or a value the setter rejected, so true does not mean the field changed. Convert
		/// throws for a value it cannot convert, such as 300 to a byte, and that exception is not
		/// caught here.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
		{
			bool						rv = false;
		
			Object						localobj = this.GetLocalObject(locationid);

			if (localobj != null)
			{
				if (localobj is CSignalGenerator)
				{
					switch (propertyid)
					{
						case 29:
						{
							this.Frequency = Convert.ToSingle(value);
						}
						break;

						case 80:
						{
							this.SignalGeneratorType = Convert.ToByte(value);
						}
						break;

						case 81:
						{
							this.Amplitude = Convert.ToSingle(value);
						}
						break;

						case 82:
						{
							this.SweepRate = Convert.ToUInt16(value);
						}
						break;

						case 83:
						{
							this.SweepRepeat = Convert.ToByte(value);
						}
						break;

						case 154:
						{
							this.ID = Convert.ToUInt32(value);
						}
						break;

						case 65608:
						{
							this.Enable = Convert.ToByte(value);
						}
						break;

						case 65609:
						{
							this.SweepEndFrequency = Convert.ToUInt16(value);
						}
						break;

						case 65610:
						{
							this.SweepIncrementFrequency = Convert.ToUInt16(value);
						}
						break;

						case 65611:
						{
							this.SweepStartFrequency = Convert.ToUInt16(value);
						}
						break;

					}

					rv = true;
				}
			}

			return rv;
		}
		
		/// <summary>
		/// Compares in thousandths using whole numbers, so no float remainder is involved. The
		/// value times 1000 is rounded to Int64 and checked against 20000 and 20000000, then must
		/// be a multiple of 10, the rounded step. For example, 1000.5 gives 1000500 and passes,
		/// while 1000.125 gives 1000125, leaves remainder 5 and fails.
		/// </summary>
		protected bool IsValidFrequency(float frequency)
		{
			bool			rv = true;

			if ((Convert.ToInt64(frequency * 1000) < Convert.ToInt64(CSignalGenerator.Frequency_Min * 1000)) ||
				(Convert.ToInt64(frequency * 1000) > Convert.ToInt64(CSignalGenerator.Frequency_Max * 1000)))
			{
				rv = false;
			}
			else
			{
				if ((Convert.ToInt64(frequency * 1000) % Convert.ToInt64(CSignalGenerator.Frequency_Increment * 1000)) != 0)
				{
					// A value equal to Max passes even when it is off the step grid; every
					// validator below has the same exception.
					if (frequency != CSignalGenerator.Frequency_Max)
					{
						rv = false;
					}
				}
			}

			return rv;
		}

		protected bool IsValidSignalGeneratorType(byte signalgeneratortype)
		{
			bool			rv = true;

			if ((signalgeneratortype < CSignalGenerator.SignalGeneratorType_Min) ||
				(signalgeneratortype > CSignalGenerator.SignalGeneratorType_Max))
			{
				rv = false;
			}
			else
			{
				// A step of 1 makes the remainder always 0, so any value from 1 to 4 passes.
				if (((signalgeneratortype - CSignalGenerator.SignalGeneratorType_Min) % CSignalGenerator.SignalGeneratorType_Increment) != 0)
				{
					if (signalgeneratortype != CSignalGenerator.SignalGeneratorType_Max)
					{
						rv = false;
					}
				}
			}

			return rv;
		}

		protected bool IsValidAmplitude(float amplitude)
		{
			bool			rv = true;

			if ((amplitude < CSignalGenerator.Amplitude_Min) ||
				(amplitude > CSignalGenerator.Amplitude_Max))
			{
				rv = false;
			}
			else
			{
				// The casts truncate toward zero before the step test, so a fractional value such
				// as 0.5 gives (0 + 60) % 1 = 0 and is accepted; with a step of 1, every in-range
				// value passes.
				if ((((int)amplitude - (int)CSignalGenerator.Amplitude_Min) % (int)CSignalGenerator.Amplitude_Increment) != 0)
				{
					if ((int)amplitude != CSignalGenerator.Amplitude_Max)
					{
						rv = false;
					}
				}
			}

			return rv;
		}

		protected bool IsValidSweepRate(UInt16 sweeprate)
		{
			bool			rv = true;

			if ((sweeprate < CSignalGenerator.SweepRate_Min) ||
				(sweeprate > CSignalGenerator.SweepRate_Max))
			{
				rv = false;
			}
			else
			{
				// The range check runs first, so the subtraction is never negative. For example,
				// 210 gives 200 % 100 = 0 and passes, 150 gives 140 % 100 = 40 and fails, and
				// 20000 gives 90 but passes because it equals Max.
				if (((sweeprate - CSignalGenerator.SweepRate_Min) % CSignalGenerator.SweepRate_Increment) != 0)
				{
					if (sweeprate != CSignalGenerator.SweepRate_Max)
					{
						rv = false;
					}
				}
			}

			return rv;
		}

		protected bool IsValidSweepRepeat(byte sweeprepeat)
		{
			bool			rv = true;

			if ((sweeprepeat < CSignalGenerator.SweepRepeat_Min) ||
				(sweeprepeat > CSignalGenerator.SweepRepeat_Max))
			{
				rv = false;
			}
			else
			{
				// A step of 1 over the range 0 to 1 accepts both values.
				if (((sweeprepeat - CSignalGenerator.SweepRepeat_Min) % CSignalGenerator.SweepRepeat_Increment) != 0)
				{
					if (sweeprepeat != CSignalGenerator.SweepRepeat_Max)
					{
						rv = false;
					}
				}
			}

			return rv;
		}

		protected bool IsValidID(UInt32 id)
		{
			bool			rv = true;

			if ((id < CSignalGenerator.ID_Min) ||
				(id > CSignalGenerator.ID_Max))
			{
				rv = false;
			}
			else
			{
				// Min 0 and a step of 1 make the remainder always 0, so only the range check
				// decides.
				if (((id - CSignalGenerator.ID_Min) % CSignalGenerator.ID_Increment) != 0)
				{
					if (id != CSignalGenerator.ID_Max)
					{
						rv = false;
					}
				}
			}

			return rv;
		}

		protected bool IsValidEnable(byte enable)
		{
			bool			rv = true;

			if ((enable < CSignalGenerator.Enable_Min) ||
				(enable > CSignalGenerator.Enable_Max))
			{
				rv = false;
			}
			else
			{
				// Accepts 0, 1 and 2; the setter gives 2 its toggle meaning.
				if (((enable - CSignalGenerator.Enable_Min) % CSignalGenerator.Enable_Increment) != 0)
				{
					if (enable != CSignalGenerator.Enable_Max)
					{
						rv = false;
					}
				}
			}

			return rv;
		}

		protected bool IsValidSweepEndFrequency(UInt16 sweependfrequency)
		{
			bool			rv = true;

			if ((sweependfrequency < CSignalGenerator.SweepEndFrequency_Min) ||
				(sweependfrequency > CSignalGenerator.SweepEndFrequency_Max))
			{
				rv = false;
			}
			else
			{
				// For example, 2020 gives 2000 % 100 = 0 and passes, while 2000 gives 1980 % 100 =
				// 80 and fails.
				if (((sweependfrequency - CSignalGenerator.SweepEndFrequency_Min) % CSignalGenerator.SweepEndFrequency_Increment) != 0)
				{
					if (sweependfrequency != CSignalGenerator.SweepEndFrequency_Max)
					{
						rv = false;
					}
				}
			}

			return rv;
		}

		protected bool IsValidSweepIncrementFrequency(UInt16 sweepincrementfrequency)
		{
			bool			rv = true;

			if ((sweepincrementfrequency < CSignalGenerator.SweepIncrementFrequency_Min) ||
				(sweepincrementfrequency > CSignalGenerator.SweepIncrementFrequency_Max))
			{
				rv = false;
			}
			else
			{
				// Because Min is 1, round numbers fail: 100 gives 99 % 100 = 99 and is rejected,
				// while 101 gives 100 and passes.
				if (((sweepincrementfrequency - CSignalGenerator.SweepIncrementFrequency_Min) % CSignalGenerator.SweepIncrementFrequency_Increment) != 0)
				{
					if (sweepincrementfrequency != CSignalGenerator.SweepIncrementFrequency_Max)
					{
						rv = false;
					}
				}
			}

			return rv;
		}

		protected bool IsValidSweepStartFrequency(UInt16 sweepstartfrequency)
		{
			bool			rv = true;

			if ((sweepstartfrequency < CSignalGenerator.SweepStartFrequency_Min) ||
				(sweepstartfrequency > CSignalGenerator.SweepStartFrequency_Max))
			{
				rv = false;
			}
			else
			{
				// Same grid as SweepEndFrequency: 20, 120 and so on, plus 22000.
				if (((sweepstartfrequency - CSignalGenerator.SweepStartFrequency_Min) % CSignalGenerator.SweepStartFrequency_Increment) != 0)
				{
					if (sweepstartfrequency != CSignalGenerator.SweepStartFrequency_Max)
					{
						rv = false;
					}
				}
			}

			return rv;
		}

		/// <summary>
		/// Delegates to CLocationID.Equals on the stored location.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			bool						rv = true;

			rv = _LocationID.Equals(other);

  			return rv;
		}
		
		/// <summary>
		/// Hook for paths longer than this object's own; here it always returns null, so such a
		/// path resolves to nothing unless a derived class overrides it.
		/// </summary>
		protected virtual Object GetLocalObjectFromChild(CLocationID locationid)
		{
			Object						rv = null;

			return rv;
		}

		/// <summary>
		/// Counterpart hook for SetLocalObject; here it always returns false.
		/// </summary>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, Object obj)
		{
			bool						rv = false;

			return rv;
		}

		#endregion
		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
		#region Event Methods

		/// <summary>
		/// Raises PropertyChanged synchronously with this object as sender; with no subscribers it
		/// does nothing.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		#endregion
	}
}
