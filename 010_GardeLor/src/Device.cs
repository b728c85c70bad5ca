/*
 * Declares the contracts for a CM1 unit's configuration model. ICM1 links the unit to its CDevice
 * and CBoxDev and exposes its channel counts. ICM1Microphone, ICM1Dante and ICM1OutputLine each
 * hold concrete block classes such as level, AGC, filters, graphic EQ bands, limiter, delay and
 * compressor. Every interface here except ICM1 has the same members: IsValid, SetDefaultValues,
 * Equals, GetHashCode, GetPayloadData and SetPayloadData, which convert to and from the SPayload
 * type imported statically from RmrProtocol.C1Packet, and SetValues, which takes the concrete
 * class. A channel and each of its blocks carry separate uint ID properties.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	#region Interfaces

	/// <summary>
	/// Unlike the block interfaces below, ICM1 has no payload, validation or default members; it
	/// only links the unit to its device objects and reports counts.
	/// </summary>
	public interface ICM1
	{
		/// <summary>
		/// Both links have setters, and nothing in the contract rules out null, so code reading
		/// Device or BoxDev through this interface cannot assume they are assigned.
		/// </summary>
		CDevice Device { get; set; }
		CBoxDev BoxDev { get; set; }
		/// <summary>
		/// The microphone and output-line counts have only getters here, while CM1DanteCount also
		/// has a setter, so only the Dante count can be changed through an ICM1 reference.
		/// </summary>
		uint CM1MicrophoneCount { get; }
		uint CM1OutputLineCount { get; }
		uint CM1DanteCount { get; set; }
	}

	/// <summary>
	/// The block properties are typed as concrete classes, not interfaces, so replacing one block's
	/// implementation means changing this declaration as well.
	/// </summary>
	public interface ICM1Microphone
	{
		/// <summary>
		/// This channel ID is its own property, separate from the ID declared on each block, so
		/// setting one does not set the others.
		/// </summary>
		uint ID { get; set; }
		CCM1MicrophoneLEVEL CM1MicrophoneLEVEL { get; set; }
		CCM1MicrophoneAGC CM1MicrophoneAGC { get; set; }
		CCM1MicrophoneFILTER_1 CM1MicrophoneFILTER_1 { get; set; }
		CCM1MicrophoneFILTER_2 CM1MicrophoneFILTER_2 { get; set; }
		CCM1MicrophoneFILTER_3 CM1MicrophoneFILTER_3 { get; set; }
		CCM1MicrophoneFILTER_4 CM1MicrophoneFILTER_4 { get; set; }

		bool IsValid();
		void SetDefaultValues();
		/// <summary>
		/// Every class already inherits Equals and GetHashCode from System.Object, so these
		/// declarations do not force an override; an implementer that compares by value must
		/// override both together, or hash-based collections will misbehave.
		/// </summary>
		bool Equals(object other);
		int GetHashCode();

		/// <summary>
		/// C# requires an out parameter to be assigned on every return path, so a payload value
		/// exists even when false is returned; the bool is the only outcome signal the signature
		/// gives.
		/// </summary>
		bool GetPayloadData(out SPayload payload);
		/// <summary>
		/// These defaults apply only when the call goes through an interface reference; a call on
		/// the concrete class uses that class's own defaults, which may differ.
		/// </summary>
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		/// <summary>
		/// SetValues takes the concrete class rather than ICM1Microphone, so a caller holding only
		/// the interface must cast before using it.
		/// </summary>
		void SetValues(CCM1Microphone cm1microphone);
	}

	public interface ICM1MicrophoneLEVEL
	{
		/// <summary>
		/// Gain is a decimal, so fractional steps are possible, while mute, phantom power and
		/// coarse gain are single bytes limited to 0–255.
		/// </summary>
		decimal LEVEL_GAIN_FINE { get; set; }
		byte LEVEL_MUTE { get; set; }
		byte LEVEL_PHAN_PWR { get; set; }
		byte LEVEL_GAIN_COARSE { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CCM1MicrophoneLEVEL cm1microphonelevel);
	}

	public interface ICM1MicrophoneAGC
	{
		byte AGC_ENABLE { get; set; }
		/// <summary>
		/// The three levels are decimals and the response time is a ushort, so the response time
		/// can only take whole values from 0 to 65535.
		/// </summary>
		decimal AGC_GAIN { get; set; }
		decimal AGC_TARGET_LEVEL { get; set; }
		ushort AGC_RESPONSE_TIME { get; set; }
		decimal AGC_THRESHOLD { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CCM1MicrophoneAGC cm1microphoneagc);
	}

	public interface ICM1MicrophoneFILTER_1
	{
		byte FILTER_1_TYPE { get; set; }
		decimal FILTER_1_FCY { get; set; }
		decimal FILTER_1_GAIN { get; set; }
		decimal FILTER_1_BW { get; set; }
		byte FILTER_1_ENABLE { get; set; }
		/// <summary>
		/// The contract does not relate FILTER_1_ALL to the five typed filter fields above it; any
		/// link between them lives in the implementing class.
		/// </summary>
		string FILTER_1_ALL { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CCM1MicrophoneFILTER_1 cm1microphonefilter_1);
	}

	/// <summary>
	/// The four filter interfaces repeat one shape under band-numbered names and share no base
	/// interface, so code that handles every band must name each band's properties separately.
	/// </summary>
	public interface ICM1MicrophoneFILTER_2
	{
		byte FILTER_2_TYPE { get; set; }
		decimal FILTER_2_FCY { get; set; }
		decimal FILTER_2_GAIN { get; set; }
		decimal FILTER_2_BW { get; set; }
		byte FILTER_2_ENABLE { get; set; }
		string FILTER_2_ALL { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CCM1MicrophoneFILTER_2 cm1microphonefilter_2);
	}

	public interface ICM1MicrophoneFILTER_3
	{
		byte FILTER_3_TYPE { get; set; }
		decimal FILTER_3_FCY { get; set; }
		decimal FILTER_3_GAIN { get; set; }
		decimal FILTER_3_BW { get; set; }
		byte FILTER_3_ENABLE { get; set; }
		string FILTER_3_ALL { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CCM1MicrophoneFILTER_3 cm1microphonefilter_3);
	}

	public interface ICM1MicrophoneFILTER_4
	{
		byte FILTER_4_TYPE { get; set; }
		decimal FILTER_4_FCY { get; set; }
		decimal FILTER_4_GAIN { get; set; }
		decimal FILTER_4_BW { get; set; }
		byte FILTER_4_ENABLE { get; set; }
		string FILTER_4_ALL { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CCM1MicrophoneFILTER_4 cm1microphonefilter_4);
	}

	/// <summary>
	/// A Dante channel has only a level block, unlike the microphone and output-line channels with
	/// several blocks each.
	/// </summary>
	public interface ICM1Dante
	{
		uint ID { get; set; }
		CCM1DanteLEVEL CM1DanteLEVEL { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CCM1Dante cm1dante);
	}

	public interface ICM1DanteLEVEL
	{
		/// <summary>
		/// The Dante channel level is a string, while the microphone level uses decimal and byte
		/// fields.
		/// </summary>
		string LEVEL_CHANNEL { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CCM1DanteLEVEL cm1dantelevel);
	}

	/// <summary>
	/// An output line holds eighteen block properties: level, four filters, ten graphic EQ bands,
	/// limiter, delay and compressor.
	/// </summary>
	public interface ICM1OutputLine
	{
		uint ID { get; set; }
		CCM1OutputLineLEVEL CM1OutputLineLEVEL { get; set; }
		CCM1OutputLineFILTER_1 CM1OutputLineFILTER_1 { get; set; }
		CCM1OutputLineFILTER_2 CM1OutputLineFILTER_2 { get; set; }
		CCM1OutputLineFILTER_3 CM1OutputLineFILTER_3 { get; set; }
		CCM1OutputLineFILTER_4 CM1OutputLineFILTER_4 { get; set; }
		/// <summary>
		/// The ten EQ bands are separate properties rather than a collection, so code that loops
		/// over bands must list every property by name.
		/// </summary>
		CCM1OutputLineGRAPHICEQ_1 CM1OutputLineGRAPHICEQ_1 { get; set; }
		CCM1OutputLineGRAPHICEQ_2 CM1OutputLineGRAPHICEQ_2 { get; set; }
		CCM1OutputLineGRAPHICEQ_3 CM1OutputLineGRAPHICEQ_3 { get; set; }
		CCM1OutputLineGRAPHICEQ_4 CM1OutputLineGRAPHICEQ_4 { get; set; }
		CCM1OutputLineGRAPHICEQ_5 CM1OutputLineGRAPHICEQ_5 { get; set; }
		CCM1OutputLineGRAPHICEQ_6 CM1OutputLineGRAPHICEQ_6 { get; set; }
		CCM1OutputLineGRAPHICEQ_7 CM1OutputLineGRAPHICEQ_7 { get; set; }
		CCM1OutputLineGRAPHICEQ_8 CM1OutputLineGRAPHICEQ_8 { get; set; }
		CCM1OutputLineGRAPHICEQ_9 CM1OutputLineGRAPHICEQ_9 { get; set; }
		CCM1OutputLineGRAPHICEQ_10 CM1OutputLineGRAPHICEQ_10 { get; set; }
		CCM1OutputLineLIMITER CM1OutputLineLIMITER { get; set; }
		CCM1OutputLineDELAY CM1OutputLineDELAY { get; set; }
		CCM1OutputLineCOMPRESSOR CM1OutputLineCOMPRESSOR { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CCM1OutputLine cm1outputline);
	}

	public interface ICM1OutputLineCOMPRESSOR
	{
		/// <summary>
		/// The enable, group and delay-enable settings are bytes, while the gain, threshold,
		/// timing, ratio and delay values are decimals.
		/// </summary>
		byte COMPRESSOR_ENABLE { get; set; }
		byte COMPRESSOR_GROUP { get; set; }
		decimal COMPRESSOR_POST_GAIN { get; set; }
		decimal COMPRESSOR_THRESHOLD { get; set; }
		decimal COMPRESSOR_ATTACK { get; set; }
		decimal COMPRESSOR_RATIO { get; set; }
		decimal COMPRESSOR_RELEASE { get; set; }
		/// <summary>
		/// The delay switch and the delay amount are two independent properties; the contract does
		/// not tie one to the other.
		/// </summary>
		byte COMPRESSOR_DELAY_ENABLE { get; set; }
		decimal COMPRESSOR_DELAY { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CCM1OutputLineCOMPRESSOR cm1outputlinecompressor);
	}
	#endregion
}
