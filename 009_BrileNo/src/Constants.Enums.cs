using System;




namespace BrileNo
{
	#region Constant Definitions
	/// <summary>
	/// Holds only nested enums. All values are fixed 32-bit codes, so renumbering a member changes
	/// what is sent or matched on the other side.
	/// </summary>
	public partial class Constants
	{
		// Enum containing all device types supported by the SOLRORA
		public enum EDevices : Int32
		{
			// Generic device with all capabilities
			TIMP12T = 1,
			/// <summary>
			/// Device models are numbered 1 to 7 with no zero member. A default EDevices value of 0
			/// therefore matches no model.
			/// </summary>
			TIMP16T = 2,
			TIMP12V = 3,
			TIMP16V = 4,

			// Smart Device
			GR128 = 5,
			GR256 = 6,
			GR512 = 7
		}

		// Enum containing all data types supported by the SOLRORA
		// This s just a short hand of the specific data types as outlined in the SOLRORA specification
		public enum EDataType: Int32
		{
			/// <summary>
			/// No values are given, so this enum counts from 0: UTF8_String is 0, Boolean is 10,
			/// Microphone is 11 and EP is 21. Inserting or reordering any line shifts every member
			/// after it.
			/// </summary>
			UTF8_String,			// Short hand for UTF8 (NullTerminated)
			UInt_8,					// Short hand for UInt_8_Type
			Int_16,					// Short hand for Int_16_Type
			Int_32,					// Short hand for Int_32_Type
			Decimal,				// Short hand for Decimal_Type
			Int_64,					// Short hand for Int_64_Type
			UInt_16,				// Short hand for UInt_16_Type
			UInt_32,				// Short hand for UInt_32_Type
			UInt_64,				// Short hand for UInt_64_Type
			BinaryBlob,				// Reserved and not used.
			Boolean,				// Short hand for Boolean_Type
			/// <summary>
			/// Microphone through EP reuse names from EObjects, but the numbers differ. Here
			/// Microphone is 11 and EP is 21, while in EObjects Microphone is 1 and EP is 2. Match
			/// the two enums by name, never by casting the number.
			/// </summary>
			Microphone,				// Prperty token contains microphone ID
			DNLOAD,					// Property token contains downlaod command ID, conditional if uploading data
			UPLOAD,					// Property token contains upload command ID
			BOX,					// Property token contains box ID to be used
			MCCF,					// Property token contains the transport command flag
			MTCF,					// Property token contains the transport command flag
			OutputLine,				// Property token contains output line ID
			MTX,					// Property token contains matrix setting ID
			EPCF,					// Property token contains the EPR command flag
			EPR,					// Property token contains the EPR command to be used (not a command id as listed in body of functions)
			EP,						// Property token contains the EP command to be used (not a command id as listed in body of functions)

			// Dynamic Object Types
			Dante,					// Node object for Dante Main and Expansion network 
			BoxDev,					// Node object for Box object related info
			MicrophoneLEVEL,			// Node object for Microphone object set
			MicrophoneAEC,				// Node object for Microphone object set
			MicrophoneNC,				// Node object for Microphone object set
			MicrophoneAGC,				// Node object for Microphone object set
			MicrophoneALC,				// Node object for Microphone object set
			MicrophoneGATE,				// Node object for Microphone object set
			MicrophoneFILTER_1,			// Node object for Microphone object set
			MicrophoneFILTER_2,			// Node object for Microphone object set
			MicrophoneFILTER_3,			// Node object for Microphone object set
			MicrophoneFILTER_4,			// Node object for Microphone object set
			MicrophoneFILTER_5,			// Node object for Microphone object set
			MicrophoneFILTER_6,			// Node object for Microphone object set
			MicrophoneFILTER_7,			// Node object for Microphone object set
			MicrophoneFILTER_8,			// Node object for Microphone object set
			MicrophoneFILTER_9,			// Node object for Microphone object set
			MicrophoneFILTER_10,		// Node object for Microphone object set
			MicrophoneFILTER_11,		// Node object for Microphone object set
			MicrophoneFILTER_12,		// Node object for Microphone object set
			MicrophoneFILTER_13,		// Node object for Microphone object set
			MicrophoneFILTER_14,		// Node object for Microphone object set
			MicrophoneFILTER_15,		// Node object for Microphone object set
			MicrophoneFILTER_16,		// Node object for Microphone object set
			MicrophoneFILTER_17,		// Node object for Microphone object set
			MicrophoneFILTER_18,		// Node object for Microphone object set
			MicrophoneFILTER_19,		// Node object for Microphone object set
			MicrophoneFILTER_20,		// Node object for Microphone object set
			MicrophoneFILTER_21,		// Node object for Microphone object set
			MicrophoneFILTER_22,		// Node object for Microphone object set
			MicrophoneFILTER_23,		// Node object for Microphone object set
			MicrophoneFILTER_24,		// Node object for Microphone object set
			MicrophoneFILTER_25,		// Node object for Microphone object set
			MicrophoneFILTER_26,		// Node object for Microphone object set
			MicrophoneFILTER_27,		// Node object for Microphone object set
			MicrophoneFILTER_28,		// Node object for Microphone object set
			MicrophoneFILTER_29,		// Node object for Microphone object set
			MicrophoneFILTER_30,		// Node object for Microphone object set
			MicrophoneFILTER_31,		// Node object for Microphone object set
			MicrophoneFILTER_32,		// Node object for Microphone object set
			MicrophoneLIMITER,			// Node object for Microphone object set
			OutputLineLEVEL,			// Node object for Output Line object set
			OutputLineNOM,				// Node object for Output Line object set
			OutputLineFILTER_1,			// Node object for Output Line object set
			OutputLineFILTER_2,			// Node object for Output Line object set
			OutputLineFILTER_3,			// Node object for Output Line object set
			OutputLineFILTER_4,			// Node object for Output Line object set
			OutputLineFILTER_5,			// Node object for Output Line object set
			OutputLineFILTER_6,			// Node object for Output Line object set
			OutputLineFILTER_7,			// Node object for Output Line object set
			OutputLineFILTER_8,			// Node object for Output Line object set
			OutputLineFILTER_9,			// Node object for Output Line object set
			OutputLineFILTER_10,		// Node object for Output Line object set
			OutputLineFILTER_11,		// Node object for Output Line object set
			OutputLineFILTER_12,		// Node object for Output Line object set
			OutputLineFILTER_13,		// Node object for Output Line object set
			OutputLineFILTER_14,		// Node object for Output Line object set
			OutputLineFILTER_15,		// Node object for Output Line object set
			OutputLineFILTER_16,		// Node object for Output Line object set
			OutputLineFILTER_17,		// Node object for Output Line object set
			OutputLineFILTER_18,		// Node object for Output Line object set
			OutputLineFILTER_19,		// Node object for Output Line object set
			OutputLineFILTER_20,		// Node object for Output Line object set
			OutputLineFILTER_21,		// Node object for Output Line object set
			OutputLineFILTER_22,		// Node object for Output Line object set
			OutputLineFILTER_23,		// Node object for Output Line object set
			OutputLineFILTER_24,		// Node object for Output Line object set
			OutputLineFILTER_25,		// Node object for Output Line object set
			OutputLineFILTER_26,		// Node object for Output Line object set
			OutputLineFILTER_27,		// Node object for Output Line object set
			OutputLineFILTER_28,		// Node object for Output Line object set
			OutputLineFILTER_29,		// Node object for Output Line object set
			OutputLineFILTER_30,		// Node object for Output Line object set
			OutputLineFILTER_31,		// Node object for Output Line object set
			OutputLineFILTER_32,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_1,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_2,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_3,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_4,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_5,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_6,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_7,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_8,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_9,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_10,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_11,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_12,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_13,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_14,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_15,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_16,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_17,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_18,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_19,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_20,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_21,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_22,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_23,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_24,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_25,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_26,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_27,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_28,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_29,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_30,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_31,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_32,		// Node object for Output Line object set
			OutputLineLIMITER,			// Node object for Output Line object set
			OutputLineDELAY,			// Node object for Output Line object set
			OutputLineCOMPRESSOR,		// Node object for Output Line object set
			DanteLEVEL,					// Node object for Dante object set
			BoxDevLEVEL,				// Node object for Box object set
			BoxDevBOARD,				// Node object for Box object set
			BoxDevCLOCK,				// Node object for Box object set
			BoxDevLOCATION,				// Node object for Box object set
			BoxDevSERIAL_PORT,			// Node object for Box object set
			BoxDevETHERNET_PORT,		// Node object for Box object set
			BoxDevREDUNDANCY,			// Node object for Box object set
			BoxDevBOXRECOVERY,			// Node object for Box object set
			BoxDevSMTP,					// Node object for Box object set
			BoxDevCREDENTIALS,			// Node object for Box object set
			BoxDevDANTE_MAIN,			// Node object for Box object set
			BoxDevDANTE_EXP,			// Node object for Box object set
			BoxDevTEST,					// Node object for Box object set
			BoxDevREDUNDANT_ETHERNET_PORT,	// Node object for Box object set
			BoxDevRESPONSE,				// Node object for Box object set
			BoxDevLOCATE_BUTTON,		// Node object for Box object set
			LOADSTAT,
			FACTORYDEFAULT,
			RESET,
			VERSION,
			GP,
			DISCOVERY,
			AUTHENTICATION,
			INTERNALHANDLERPING,
			WAIT,
			RAMP,
			RAMPINFORMATION,
			BCEP,
			GPIO,
			VBOXTABLE,
			LEVELQUERY,
			SHUTDOWN,
			MFG,
			GPIOATU,
			ADVCMDTU,
			GPIOI,
			BXCF,
			DELFILE,
			FILTER,
			CLRMATRIX,
			DEFAULTCMD,
			HEARTBEAT,
			TELNET,
			IDNode,						// Node object Overridden for ID property
			LocationID,					// Node object Overridden for LocationID object set
			Device,						// Node object Overridden for Device object set
			/// <summary>
			/// The model entries exist only in this enum. Counting on from Device (178), TIMP12T is
			/// 179 and GR512 is 185. These values are unrelated to EDevices, where the same names
			/// are 1 to 7.
			/// </summary>
			TIMP12T,					// Overridden Node object for Device object set
			TIMP16T,					// Overridden Node object for Device object set
			TIMP12V,					// Overridden Node object for Device object set
			TIMP16V,					// Overridden Node object for Device object set
			GR128,						// Overridden Node object for Device object set
			GR256,						// Overridden Node object for Device object set
			GR512						// Overridden Node object for Device object set
		}

		// Enum containing objects supported by the SOLRORA
		public enum EPayloadType : Int32
		{
			/// <summary>
			/// Numbering starts at 1 and counts up, so TELNETCmd is 36. Only the first nine
			/// members, EPCmd (1) through DNLOADCmd (9), equal the EObjects code of the same name
			/// minus one. After that, LOADSTATCmd is 10 while EObjects.LOADSTAT is 139, so no
			/// arithmetic maps between the two enums past DNLOAD.
			/// </summary>
			EPCmd = 1,					// Payload contains an EP%%% command
			EPRCmd,						// Payload contains an EPR command
			EPCFCmd,					// Payload contains an EPCF command
			MTXCmd,						// Payload contains an MTX command
			MTCFCmd,					// Payload contains an MTCF command
			MCCFCmd,					// Payload contains an MCCF command
			BOXCmd,						// Payload contains a BOX command
			UPLOADCmd,					// Payload contains an UPLOAD command
			DNLOADCmd,					// Payload contains an DNLOAD command
			LOADSTATCmd,				// Payload contains an LOADSTAT command
			FACTORYDEFAULTCmd,			// Payload contains an FACTORYDEFAULT command
			RESETCmd,					// Payload contains an RESET command
			VERSIONCmd,					// Payload contains an VERSION command
			GPCmd,						// Payload contains an GP command
			DISCOVERYCmd,				// Payload contains an DISCOVERY command
			AUTHENTICATIONCmd,			// Payload contains an AUTHENTICATION command
			INTERNALHANDLERPINGCmd,		// Payload contains an INTERNALHANDLERPING command
			WAITCmd,					// Payload contains an WAIT command
			RAMPCmd,					// Payload contains an RAMP command
			RAMPINFORMATIONCmd,			// Payload contains an RAMPINFORMATION command
			BCEPCmd,					// Payload contains an BCEP command
			GPIOCmd,					// Payload contains an GPIO command
			VBOXTABLECmd,				// Payload contains an VBOXTABLE command
			LEVELQUERYCmd,				// Payload contains an LEVELQUERY command
			SHUTDOWNCmd,				// Payload contains an SHUTDOWN command
			MFGCmd,						// Payload contains an MFG command
			GPIOATUCmd,					// Payload contains an GPIOATU command
			ADVCMDTUCmd,				// Payload contains an ADVCMDTU command
			GPIOICmd,					// Payload contains an GPIOI command
			BXCFCmd,					// Payload contains an BXCF command
			DELFILECmd,					// Payload contains an DELFILE command
			FILTERCmd,					// Payload contains an FILTER command
			CLRMATRIXCmd,				// Payload contains an CLRMATRIX command
			DEFAULTCMDCmd,				// Payload contains an DEFAULTCMD command
			HEARTBEATCmd,				// Payload contains an HEARTBEAT command
			TELNETCmd					// Payload contains an TELNET command
		}

		// Enum containing all objects that return information supported by the SOLRORA
		public enum EObjects : Int32
		{
			// Generic Device Capabilities
			Microphone = 1,
			/// <summary>
			/// The fixed codes are listed out of numeric order: EP is 2, EPR is 3, up to DNLOAD at
			/// 11. Microphone is 1 and 0 is unused. Each value is explicit, so reordering these
			/// lines is harmless, but changing a number is not.
			/// </summary>
			DNLOAD = 11,
			UPLOAD = 10,
			BOX = 9,
			MCCF = 8,
			MTCF = 6,
			OutputLine = 7,
			MTX = 5,
			EPCF = 4,
			EPR = 3,
			EP = 2,

			// Dynamic Object Types
			Dante = DNLOAD + 1,					// Node object for Dante Main and Expansion network 
			BoxDev = Dante + 1,					// Node object for Box object related info
			/// <summary>
			/// The microphone set runs from MicrophoneLEVEL = 14 through MicrophoneGATE = 19,
			/// MicrophoneFILTER_1 = 20 and MicrophoneFILTER_32 = 51, with MicrophoneLIMITER at 52.
			/// Filter n is therefore 19 + n.
			/// </summary>
			MicrophoneLEVEL = BoxDev + 1,		// Node object for Microphone object set
			MicrophoneAEC = MicrophoneLEVEL + 1,			// Node object for Microphone object set
			MicrophoneNC = MicrophoneAEC + 1,				// Node object for Microphone object set
			MicrophoneAGC = MicrophoneNC + 1,			// Node object for Microphone object set
			MicrophoneALC = MicrophoneAGC + 1,				// Node object for Microphone object set
			MicrophoneGATE = MicrophoneALC + 1,				// Node object for Microphone object set
			/// <summary>
			/// MicrophoneFILTER_n = MicrophoneGATE + n. For example, FILTER_10 is 29. The 32
			/// filters must stay contiguous for that sum to hold.
			/// </summary>
			MicrophoneFILTER_1 = MicrophoneGATE + 1,			// Node object for Microphone object set
			MicrophoneFILTER_2 = MicrophoneFILTER_1 + 1,			// Node object for Microphone object set
			MicrophoneFILTER_3 = MicrophoneFILTER_2 + 1,			// Node object for Microphone object set
			MicrophoneFILTER_4 = MicrophoneFILTER_3 + 1,			// Node object for Microphone object set
			MicrophoneFILTER_5 = MicrophoneFILTER_4 + 1,			// Node object for Microphone object set
			MicrophoneFILTER_6 = MicrophoneFILTER_5 + 1,			// Node object for Microphone object set
			MicrophoneFILTER_7 = MicrophoneFILTER_6 + 1,			// Node object for Microphone object set
			MicrophoneFILTER_8 = MicrophoneFILTER_7 + 1,			// Node object for Microphone object set
			MicrophoneFILTER_9 = MicrophoneFILTER_8 + 1,			// Node object for Microphone object set
			MicrophoneFILTER_10 = MicrophoneFILTER_9 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_11 = MicrophoneFILTER_10 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_12 = MicrophoneFILTER_11 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_13 = MicrophoneFILTER_12 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_14 = MicrophoneFILTER_13 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_15 = MicrophoneFILTER_14 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_16 = MicrophoneFILTER_15 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_17 = MicrophoneFILTER_16 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_18 = MicrophoneFILTER_17 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_19 = MicrophoneFILTER_18 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_20 = MicrophoneFILTER_19 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_21 = MicrophoneFILTER_20 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_22 = MicrophoneFILTER_21 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_23 = MicrophoneFILTER_22 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_24 = MicrophoneFILTER_23 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_25 = MicrophoneFILTER_24 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_26 = MicrophoneFILTER_25 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_27 = MicrophoneFILTER_26 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_28 = MicrophoneFILTER_27 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_29 = MicrophoneFILTER_28 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_30 = MicrophoneFILTER_29 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_31 = MicrophoneFILTER_30 + 1,		// Node object for Microphone object set
			MicrophoneFILTER_32 = MicrophoneFILTER_31 + 1,		// Node object for Microphone object set
			MicrophoneLIMITER = MicrophoneFILTER_32 + 1,			// Node object for Microphone object set
			/// <summary>
			/// The output line set starts at 53 (OutputLineLEVEL) and 54 (OutputLineNOM).
			/// </summary>
			OutputLineLEVEL = MicrophoneLIMITER + 1,			// Node object for Output Line object set
			OutputLineNOM = OutputLineLEVEL + 1,				// Node object for Output Line object set
			/// <summary>
			/// OutputLineFILTER_n = OutputLineNOM + n, so FILTER_1 is 55 and FILTER_32 is 86.
			/// </summary>
			OutputLineFILTER_1 = OutputLineNOM + 1,			// Node object for Output Line object set
			OutputLineFILTER_2 = OutputLineFILTER_1 + 1,			// Node object for Output Line object set
			OutputLineFILTER_3 = OutputLineFILTER_2 + 1,			// Node object for Output Line object set
			OutputLineFILTER_4 = OutputLineFILTER_3 + 1,			// Node object for Output Line object set
			OutputLineFILTER_5 = OutputLineFILTER_4 + 1,			// Node object for Output Line object set
			OutputLineFILTER_6 = OutputLineFILTER_5 + 1,			// Node object for Output Line object set
			OutputLineFILTER_7 = OutputLineFILTER_6 + 1,			// Node object for Output Line object set
			OutputLineFILTER_8 = OutputLineFILTER_7 + 1,			// Node object for Output Line object set
			OutputLineFILTER_9 = OutputLineFILTER_8 + 1,			// Node object for Output Line object set
			OutputLineFILTER_10 = OutputLineFILTER_9 + 1,		// Node object for Output Line object set
			OutputLineFILTER_11 = OutputLineFILTER_10 + 1,		// Node object for Output Line object set
			OutputLineFILTER_12 = OutputLineFILTER_11 + 1,		// Node object for Output Line object set
			OutputLineFILTER_13 = OutputLineFILTER_12 + 1,		// Node object for Output Line object set
			OutputLineFILTER_14 = OutputLineFILTER_13 + 1,		// Node object for Output Line object set
			OutputLineFILTER_15 = OutputLineFILTER_14 + 1,		// Node object for Output Line object set
			OutputLineFILTER_16 = OutputLineFILTER_15 + 1,		// Node object for Output Line object set
			OutputLineFILTER_17 = OutputLineFILTER_16 + 1,		// Node object for Output Line object set
			OutputLineFILTER_18 = OutputLineFILTER_17 + 1,		// Node object for Output Line object set
			OutputLineFILTER_19 = OutputLineFILTER_18 + 1,		// Node object for Output Line object set
			OutputLineFILTER_20 = OutputLineFILTER_19 + 1,		// Node object for Output Line object set
			OutputLineFILTER_21 = OutputLineFILTER_20 + 1,		// Node object for Output Line object set
			OutputLineFILTER_22 = OutputLineFILTER_21 + 1,		// Node object for Output Line object set
			OutputLineFILTER_23 = OutputLineFILTER_22 + 1,		// Node object for Output Line object set
			OutputLineFILTER_24 = OutputLineFILTER_23 + 1,		// Node object for Output Line object set
			OutputLineFILTER_25 = OutputLineFILTER_24 + 1,		// Node object for Output Line object set
			OutputLineFILTER_26 = OutputLineFILTER_25 + 1,		// Node object for Output Line object set
			OutputLineFILTER_27 = OutputLineFILTER_26 + 1,		// Node object for Output Line object set
			OutputLineFILTER_28 = OutputLineFILTER_27 + 1,		// Node object for Output Line object set
			OutputLineFILTER_29 = OutputLineFILTER_28 + 1,		// Node object for Output Line object set
			OutputLineFILTER_30 = OutputLineFILTER_29 + 1,		// Node object for Output Line object set
			OutputLineFILTER_31 = OutputLineFILTER_30 + 1,		// Node object for Output Line object set
			OutputLineFILTER_32 = OutputLineFILTER_31 + 1,		// Node object for Output Line object set
			/// <summary>
			/// OutputLineGRAPHICEQ_n = OutputLineFILTER_32 + n, so GRAPHICEQ_1 is 87 and
			/// GRAPHICEQ_32 is 118.
			/// </summary>
			OutputLineGRAPHICEQ_1 = OutputLineFILTER_32 + 1,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_2 = OutputLineGRAPHICEQ_1 + 1,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_3 = OutputLineGRAPHICEQ_2 + 1,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_4 = OutputLineGRAPHICEQ_3 + 1,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_5 = OutputLineGRAPHICEQ_4 + 1,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_6 = OutputLineGRAPHICEQ_5 + 1,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_7 = OutputLineGRAPHICEQ_6 + 1,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_8 = OutputLineGRAPHICEQ_7 + 1,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_9 = OutputLineGRAPHICEQ_8 + 1,		// Node object for Output Line object set
			OutputLineGRAPHICEQ_10 = OutputLineGRAPHICEQ_9 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_11 = OutputLineGRAPHICEQ_10 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_12 = OutputLineGRAPHICEQ_11 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_13 = OutputLineGRAPHICEQ_12 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_14 = OutputLineGRAPHICEQ_13 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_15 = OutputLineGRAPHICEQ_14 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_16 = OutputLineGRAPHICEQ_15 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_17 = OutputLineGRAPHICEQ_16 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_18 = OutputLineGRAPHICEQ_17 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_19 = OutputLineGRAPHICEQ_18 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_20 = OutputLineGRAPHICEQ_19 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_21 = OutputLineGRAPHICEQ_20 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_22 = OutputLineGRAPHICEQ_21 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_23 = OutputLineGRAPHICEQ_22 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_24 = OutputLineGRAPHICEQ_23 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_25 = OutputLineGRAPHICEQ_24 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_26 = OutputLineGRAPHICEQ_25 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_27 = OutputLineGRAPHICEQ_26 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_28 = OutputLineGRAPHICEQ_27 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_29 = OutputLineGRAPHICEQ_28 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_30 = OutputLineGRAPHICEQ_29 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_31 = OutputLineGRAPHICEQ_30 + 1,	// Node object for Output Line object set
			OutputLineGRAPHICEQ_32 = OutputLineGRAPHICEQ_31 + 1,	// Node object for Output Line object set
			/// <summary>
			/// OutputLineLIMITER is 119, OutputLineDELAY is 120 and OutputLineCOMPRESSOR is 121.
			/// </summary>
			OutputLineLIMITER = OutputLineGRAPHICEQ_32 + 1,		// Node object for Output Line object set
			OutputLineDELAY = OutputLineLIMITER + 1,				// Node object for Output Line object set
			OutputLineCOMPRESSOR = OutputLineDELAY + 1,			// Node object for Output Line object set
			/// <summary>
			/// DanteLEVEL is 122. The box set follows from BoxDevLEVEL = 123 up to
			/// BoxDevLOCATE_BUTTON = 138.
			/// </summary>
			DanteLEVEL = OutputLineCOMPRESSOR + 1,					// Node object for Dante object set
			BoxDevLEVEL = DanteLEVEL + 1,				// Node object for Box object set
			BoxDevBOARD = BoxDevLEVEL + 1,				// Node object for Box object set
			BoxDevCLOCK = BoxDevBOARD + 1,				// Node object for Box object set
			BoxDevLOCATION = BoxDevCLOCK + 1,				// Node object for Box object set
			BoxDevSERIAL_PORT = BoxDevLOCATION + 1,			// Node object for Box object set
			BoxDevETHERNET_PORT = BoxDevSERIAL_PORT + 1,		// Node object for Box object set
			BoxDevREDUNDANCY = BoxDevETHERNET_PORT + 1,			// Node object for Box object set
			BoxDevBOXRECOVERY = BoxDevREDUNDANCY + 1,			// Node object for Box object set
			BoxDevSMTP = BoxDevBOXRECOVERY + 1,					// Node object for Box object set
			BoxDevCREDENTIALS = BoxDevSMTP + 1,			// Node object for Box object set
			BoxDevDANTE_MAIN = BoxDevCREDENTIALS + 1,			// Node object for Box object set
			BoxDevDANTE_EXP = BoxDevDANTE_MAIN + 1,			// Node object for Box object set
			BoxDevTEST = BoxDevDANTE_EXP + 1,					// Node object for Box object set
			BoxDevREDUNDANT_ETHERNET_PORT = BoxDevTEST + 1,	// Node object for Box object set
			BoxDevRESPONSE = BoxDevREDUNDANT_ETHERNET_PORT + 1,				// Node object for Box object set
			BoxDevLOCATE_BUTTON = BoxDevRESPONSE + 1,		// Node object for Box object set
			/// <summary>
			/// The command objects run from LOADSTAT = 139 up to TELNET = 165, in the same order as
			/// the matching EPayloadType members.
			/// </summary>
			LOADSTAT = BoxDevLOCATE_BUTTON + 1,
			FACTORYDEFAULT = LOADSTAT + 1,
			RESET = FACTORYDEFAULT + 1,
			VERSION = RESET + 1,
			GP = VERSION + 1,
			DISCOVERY = GP + 1,
			AUTHENTICATION = DISCOVERY + 1,
			INTERNALHANDLERPING = AUTHENTICATION + 1,
			WAIT = INTERNALHANDLERPING + 1,
			RAMP = WAIT + 1,
			RAMPINFORMATION = RAMP + 1,
			BCEP = RAMPINFORMATION + 1,
			GPIO = BCEP + 1,
			VBOXTABLE = GPIO + 1,
			LEVELQUERY = VBOXTABLE + 1,
			SHUTDOWN = LEVELQUERY + 1,
			MFG = SHUTDOWN + 1,
			GPIOATU = MFG + 1,
			ADVCMDTU = GPIOATU + 1,
			GPIOI = ADVCMDTU + 1,
			BXCF = GPIOI + 1,
			DELFILE = BXCF + 1,
			FILTER = DELFILE + 1,
			CLRMATRIX = FILTER + 1,
			DEFAULTCMD = CLRMATRIX + 1,
			HEARTBEAT = DEFAULTCMD + 1,
			TELNET = HEARTBEAT + 1,
			/// <summary>
			/// IDNode is 166, LocationID is 167 and Device is 168. Device is the highest object
			/// code.
			/// </summary>
			IDNode = TELNET + 1,			// Node object Overridden for ID property
			LocationID = IDNode + 1,		// Node object Overridden for LocationID object set
			Device = LocationID + 1			// Node object Overridden for Device object set
		}

		// Overridden properties that have no property ID for caller to pass back in the property token
		public enum EOverriddenProperties : Int32
		{
			/// <summary>
			/// Values begin at 0x10000 (65536), far above the highest EProperties code (290). A
			/// property token therefore never confuses an overridden property with a real one.
			/// LocationIDCount is 0x10000 and LocationIDVersionNumber is 0x10001.
			/// </summary>
			LocationIDVersionNumber = 0x10001,	// Overridden Property for Loda ID object set
			LocationIDCount = 0x10000			// Overridden Property for Loda ID object set
		}


		// Enum containing all properties supported by the SOLRORA
		public enum EProperties : Int32
		{
			// Generic Device Capabilities
			LEVEL_GAIN_FINE = 1,
			LEVEL_MUTE = 2,
			LEVEL_PHAN_PWR = 3,
			/// <summary>
			/// The value order is not the line order: LEVEL_GAIN_COARSE is 5 while AGC_ENABLE on
			/// the next line is 4. Every value is explicit, so keep the numbers and not the line
			/// positions. 0 is not a member.
			/// </summary>
			LEVEL_GAIN_COARSE = 5,
			AGC_ENABLE = 4,
			AGC_GAIN = 6,
			AGC_TARGET_LEVEL = 7,
			AGC_RESPONSE_TIME = 8,
			AGC_THRESHOLD = 9,
			/// <summary>
			/// Each filter takes six consecutive codes in the order TYPE, FCY, GAIN, BW, BYPASS,
			/// ALL. FILTER_n_TYPE is 10 + 6 × (n − 1), so FILTER_4_TYPE is 28 and FILTER_4_ALL is
			/// 33. Property codes exist only for filters 1 to 4, while EObjects has filter objects
			/// up to 32.
			/// </summary>
			FILTER_1_TYPE = 10,
			FILTER_1_FCY = 11,
			FILTER_1_GAIN = 12,
			FILTER_1_BW = 13,
			FILTER_1_BYPASS = 14,
			FILTER_1_ALL = 15,	// Unused
			FILTER_2_TYPE = 16,
			FILTER_2_FCY = 17,
			FILTER_2_GAIN = 18,
			FILTER_2_BW = 19,
			FILTER_2_BYPASS = 20,
			FILTER_2_ALL = 21,	// Unused
			FILTER_3_TYPE = 22,
			FILTER_3_FCY = 23,
			FILTER_3_GAIN = 24,
			FILTER_3_BW = 25,
			FILTER_3_BYPASS = 26,
			FILTER_3_ALL = 27,	// Unused
			FILTER_4_TYPE = 28,
			FILTER_4_FCY = 29,
			FILTER_4_GAIN = 30,
			FILTER_4_BW = 31,
			FILTER_4_BYPASS = 32,
			FILTER_4_ALL = 33,	// Unused
			LIMITER_ENABLE = 34,
			LEVEL_GAIN = 35,				// Unused
			LEVEL_POLARITY = 36,			// Unused
			LEVEL_MICLINE = 37,
			/// <summary>
			/// Each graphic EQ band takes two codes, ACTION then GAIN. GRAPHICEQ_n_ACTION is 38 + 2
			/// × (n − 1), so band 10 is 56 and 57. Codes exist only for bands 1 to 10.
			/// </summary>
			GRAPHICEQ_1_ACTION = 38,
			GRAPHICEQ_1_GAIN = 39,
			GRAPHICEQ_2_ACTION = 40,
			GRAPHICEQ_2_GAIN = 41,
			GRAPHICEQ_3_ACTION = 42,
			GRAPHICEQ_3_GAIN = 43,
			GRAPHICEQ_4_ACTION = 44,
			GRAPHICEQ_4_GAIN = 45,
			GRAPHICEQ_5_ACTION = 46,
			GRAPHICEQ_5_GAIN = 47,
			GRAPHICEQ_6_ACTION = 48,
			GRAPHICEQ_6_GAIN = 49,
			GRAPHICEQ_7_ACTION = 50,
			GRAPHICEQ_7_GAIN = 51,
			GRAPHICEQ_8_ACTION = 52,
			GRAPHICEQ_8_GAIN = 53,
			GRAPHICEQ_9_ACTION = 54,
			GRAPHICEQ_9_GAIN = 55,
			GRAPHICEQ_10_ACTION = 56,
			GRAPHICEQ_10_GAIN = 57,
			LIMITER_SOFT_CLIP = 58,
			LIMITER_THRESHOLD = 59,
			DELAY_ENABLE = 60,
			DELAY_VALUE = 61,
			COMPRESSOR_ENABLE = 62,
			COMPRESSOR_GROUP = 63,
			COMPRESSOR_POST_GAIN = 64,
			COMPRESSOR_THRESHOLD = 65,
			COMPRESSOR_ATTACK = 66,
			COMPRESSOR_RATIO = 67,
			COMPRESSOR_RELEASE = 68,
			LEVEL_MUTEOP = 69,					// Unused
			/// <summary>
			/// The box properties run from 70 to 138 in the same order as the BoxDev objects:
			/// board, clock, location, serial port, Ethernet, redundancy, recovery, SMTP,
			/// credentials, Dante main and expansion, test, redundant Ethernet, response and locate
			/// button.
			/// </summary>
			BOARD_IP_ADDRESS = 70,
			BOARD_MODEL_TYPE = 71,				// Unused
			BOARD_SERIAL_NUMBER = 72,
			BOARD_MAC_ADDRESS = 73,
			BOARD_DID_NUMBER = 74,
			BOARD_DEVICE_NAME = 75,
			BOARD_EXP_CARD_TYPE = 76,
			CLOCK_DATE = 77,
			CLOCK_TIME = 78,
			CLOCK_ALL = 79,						// Unused
			CLOCK_TIME_ZONE = 80,
			CLOCK_DAYLIGHT_SAVING = 81,
			CLOCK_NTP_IP = 82,
			CLOCK_NTP_NAME = 83,
			LOCATION_COUNTRY = 84,
			LOCATION_STATE = 85,
			LOCATION_CITY = 86,
			LOCATION_COMPANY = 87,
			LOCATION_BUILDING = 88,
			LOCATION_ROOM = 89,
			LOCATION_REGION = 90,
			LOCATION_SITE_NAME = 91,
			LOCATION_DISCOVERY_ID = 92,
			LOCATION_VIRTUAL_DID = 93,
			SERIAL_PORT_BAUD_RATE = 94,
			SERIAL_PORT_DATA_BITS = 95,
			SERIAL_PORT_STOP_BITS = 96,
			SERIAL_PORT_PARITY = 97,
			SERIAL_PORT_FLOW_CONTROL = 98,
			SERIAL_PORT_ECHO = 99,
			ETHERNET_PORT_DHCP_ENABLE = 100,
			ETHERNET_PORT_STATIC_IP = 101,
			ETHERNET_PORT_SUBNET_MASK = 102,
			ETHERNET_PORT_GATEWAY_IP = 103,
			ETHERNET_PORT_DNS_IP = 104,
			ETHERNET_PORT_ALT_DNS_IP = 105,
			ETHERNET_PORT_DOMAIN_NAME = 106,
			REDUNDANCY_MODE	= 107,
			BOXRECOVERY_MODE = 108,
			SMTP_EMAIL_GROUP = 109,
			SMTP_EMAIL_ROUTING = 110,
			SMTP_ENABLE	= 111,
			CREDENTIALS_USERNAME = 112,
			CREDENTIALS_PASSWORD = 113,
			/// <summary>
			/// Each Dante network has paired entries, one for each of its two ports, ending in 1
			/// and 2.
			/// </summary>
			DANTE_MAIN_MAC_ADDRESS1 = 114,
			DANTE_MAIN_MAC_ADDRESS2 = 115,
			DANTE_MAIN_IP_ADDRESS1 = 116,
			DANTE_MAIN_IP_ADDRESS2 = 117,
			DANTE_MAIN_LINK_STATUS1 = 118,
			DANTE_MAIN_LINK_STATUS2 = 119,
			DANTE_MAIN_BDNAME1 = 120,
			DANTE_MAIN_BDNAME2 = 121,
			DANTE_EXP_MAC_ADDRESS1 = 122,
			DANTE_EXP_MAC_ADDRESS2 = 123,
			DANTE_EXP_IP_ADDRESS1 = 124,
			DANTE_EXP_IP_ADDRESS2 = 125,
			DANTE_EXP_LINK_STATUS1 = 126,
			DANTE_EXP_LINK_STATUS2 = 127,
			DANTE_EXP_BDNAME1 = 128,
			DANTE_EXP_BDNAME2 = 129,
			TEST_FAILOVER = 130,
			TEST_SYSTEM = 131,
			REDUNDANT_ETHERNET_PORT_DHCP_ENABLE = 132,
			REDUNDANT_ETHERNET_PORT_STATIC_IP = 133,
			REDUNDANT_ETHERNET_PORT_SUBNET_MASK = 134,
			REDUNDANT_ETHERNET_PORT_GATEWAY_IP = 135,
			RESPONSE_MASK = 136,
			LOCATE_BUTTON_HOLD_TIME = 137,		// Unsued
			LOCATE_BUTTON_BLINKS = 138,			// Unused
			/// <summary>
			/// From here on, every command has its own block of field codes ending in MSGL then
			/// MSG. For example, EP takes 139 to 145 and TELNET takes 281 to 285.
			/// </summary>
			EP_EPT = 139,
			EP_EPN = 140,
			EP_BN = 141,
			EP_PN = 142,
			EP_PV = 143,
			EP_MSGL = 144,
			EP_MSG = 145,
			EPR_EPT = 146,
			EPR_EPN = 147,
			EPR_BN = 148,
			EPR_PN = 149,
			EPR_PV = 150,
			EPR_MSGL = 151,
			EPR_MSG = 152,
			EPCF_MSGL = 153,
			EPCF_MSG = 154,
			MTX_EPTI = 155,
			MTX_EPNI = 156,
			MTX_EPTO = 157,
			MTX_EPNO = 158,
			MTX_CPAT = 159,
			MTX_CPAV = 160,
			MTX_MSGL = 161,
			MTX_MSG = 162,
			MTCF_MSGL = 163,
			MTCF_MSG = 164,
			MCCF_MSGL = 165,
			MCCF_MSG = 166,
			BOX_BXN = 167,
			BOX_BN = 168,
			BOX_PN = 169,
			BOX_MSGL = 170,
			BOX_MSG = 171,
			UPLOAD_BXN = 172,
			UPLOAD_FT = 173,
			UPLOAD_MSGL = 174,
			UPLOAD_MSG = 175,
			DNLOAD_BXN = 176,
			DNLOAD_FT = 177,
			DNLOAD_MSGL = 178,
			DNLOAD_MSG = 179,
			LOADSTAT_BXN = 180,
			LOADSTAT_FT = 181,
			LOADSTAT_MSGL = 182,
			LOADSTAT_MSG = 183,
			FACTORYDEFAULT_BXN = 184,
			FACTORYDEFAULT_MSGL = 185,
			FACTORYDEFAULT_MSG = 186,
			RESET_BXN = 187,
			RESET_MSGL = 188,
			RESET_MSG = 189,
			VERSION_BXN = 190,
			VERSION_DT = 191,
			VERSION_DTN = 192,
			VERSION_MSGL = 193,
			VERSION_MSG = 194,
			GP_EN = 195,
			GP_MSGL = 196,
			GP_MSG = 197,
			DISCOVERY_PA = 198,
			DISCOVERY_ST = 199,
			DISCOVERY_VDID = 200,
			DISCOVERY_MSGL = 201,
			DISCOVERY_MSG = 202,
			AUTHENTICATION_MSGL = 203,
			AUTHENTICATION_MSG = 204,
			INTERNALHANDLERPING_TN = 205,
			INTERNALHANDLERPING_MSGL = 206,
			INTERNALHANDLERPING_MSG = 207,
			WAIT_DLY = 208,
			WAIT_MSGL = 209,
			WAIT_MSG = 210,
			RAMP_EPT = 211,
			RAMP_EPN = 212,
			RAMP_PVG = 213,
			RAMP_PVR = 214,
			RAMP_MSGL = 215,
			RAMP_MSG = 216,
			RAMPINFORMATION_EPT = 217,
			RAMPINFORMATION_EPN = 218,
			RAMPINFORMATION_PVG = 219,
			RAMPINFORMATION_PVR = 220,
			RAMPINFORMATION_MSGL = 221,
			RAMPINFORMATION_MSG = 222,
			BCEP_BXN = 223,
			BCEP_EPT = 224,
			BCEP_EPN = 225,
			BCEP_BN = 226,
			BCEP_PN = 227,
			BCEP_PV = 228,
			BCEP_MSGL = 229,
			BCEP_MSG = 230,
			GPIO_BXN = 231,
			GPIO_OPC = 232,
			GPIO_OPN = 233,
			GPIO_OPS = 234,
			GPIO_MSGL = 235,
			GPIO_MSG = 236,
			VBOXTABLE_BT = 237,
			VBOXTABLE_DID = 238,
			VBOXTABLE_BL = 239,
			VBOXTABLE_MSGL = 240,
			VBOXTABLE_MSG = 241,
			LEVELQUERY_NLQ = 242,
			LEVELQUERY_BXN = 243,
			LEVELQUERY_EPT = 244,
			LEVELQUERY_EPN = 245,
			LEVELQUERY_MT = 246,
			LEVELQUERY_MV = 247,
			LEVELQUERY_MSGL = 248,
			LEVELQUERY_MSG = 249,
			SHUTDOWN_BXN = 250,
			SHUTDOWN_MSGL = 251,
			SHUTDOWN_MSG = 252,
			MFG_BXN = 253,
			MFG_MSGL = 254,
			MFG_MSG = 255,
			/// <summary>
			/// No block for ADVCMDTU appears between GPIOATU (256 to 257) and GPIOI (258 to 261).
			/// </summary>
			GPIOATU_MSGL = 256,
			GPIOATU_MSG = 257,
			GPIOI_BXN = 258,
			GPIOI_IC = 259,
			GPIOI_MSGL = 260,
			GPIOI_MSG = 261,
			BXCF_MSGL = 262,
			BXCF_MSG = 263,
			DELFILE_BXN = 264,
			DELFILE_FT = 265,
			DELFILE_MSGL = 266,
			DELFILE_MSG = 267,
			FILTER_EPT = 268,
			FILTER_EPN = 269,
			FILTER_FN = 270,
			FILTER_MSGL = 271,
			FILTER_MSG = 272,
			CLRMATRIX_MSGL = 273,
			CLRMATRIX_MSG = 274,
			DEFAULTCMD_BXN = 275,
			DEFAULTCMD_MSGL = 276,
			DEFAULTCMD_MSG = 277,
			HEARTBEAT_BXN = 278,
			HEARTBEAT_MSGL = 279,
			HEARTBEAT_MSG = 280,
			TELNET_BXN = 281,
			TELNET_PN = 282,
			TELNET_PV = 283,
			TELNET_MSGL = 284,
			TELNET_MSG = 285,
			/// <summary>
			/// These last entries are generic fields not tied to one object: ID = 286, ObjectID =
			/// 287, Type = 288, TotalSize = 289 and Number = 290. Number is the highest property
			/// code.
			/// </summary>
			ID	= 286,
			ObjectID = 287,
			Type = 288,
			TotalSize = 289,
			Number = 290,
		}

		/// <summary>
		/// Packet type of an EPA frame (MeldaVik.CommPacketStructure.PacketType). A command frame is
		/// type 1, as MeldaVik.CommandConverter writes it for a set; 2 and 3 are gets and requests.
		/// </summary>
		public enum EPacketType : Int32
		{
			CMD = 1
		}

		/// <summary>
		/// Status of an EPA frame. A command going out has not been answered yet, so it carries 0,
		/// the CommPacketStructure default; MeldaVik.CommandConverter reads 1 as success.
		/// </summary>
		public enum EMessagePacketStatus : Int32
		{
			CommandInProgress = 0
		}
	}

	#endregion // Constant Definitions
}
