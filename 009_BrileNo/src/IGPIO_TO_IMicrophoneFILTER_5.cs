/*
 * Declares the contracts for a family of protocol objects in two layers. Payload interfaces such
 * as IGPIO, ILEVELQUERY, IMTX and the IMicrophone family expose fields as properties and share one
 * method set: IsValid to check, SetDefaultValues to reset, SetValues to take values from an
 * instance of the matching concrete class, and GetPayloadData and SetPayloadData to move data to
 * and from an SPayload. Each Cmd interface instead holds exactly one object of a matching concrete
 * class and exchanges it with a whole SPacket. IMicrophone and ILocationID group other concrete
 * objects as properties. IGR128, IGR256 and IGR512 stand apart: they pair read-only counts with a
 * CDevice and a CBoxDev and declare no methods. The using static directive brings the members and
 * nested types of RmrProtocol.C1Packet into scope, which is why SPayload and SPacket appear
 * unqualified.
 */
using static RmrProtocol.C1Packet;
using System;

namespace BrileNo
{
    #region CGPIO Class Interface

    /// <summary>
    /// Payload contract with five decimal fields, one string field and a uint ID. The same seven
    /// methods recur on every payload interface in this file, so the notes on them here apply to
    /// the later interfaces too.
    /// </summary>
    public interface IGPIO
    {
        /// <summary>
        /// Typed decimal, so the contract itself puts no integer width, sign or range on these
        /// values; any such limit can only come from the implementing class.
        /// </summary>
        decimal GPIO_BXN { get; set; }
        decimal GPIO_OPC { get; set; }
        decimal GPIO_OPN { get; set; }
        decimal GPIO_OPS { get; set; }
        decimal GPIO_MSGL { get; set; }
        /// <summary>
        /// The only string field of IGPIO; the type admits null and an empty string alike, so code
        /// reading it through the interface gets no guarantee about its content.
        /// </summary>
        string GPIO_MSG { get; set; }

        /// <summary>
        /// ID carries no GPIO_ prefix, unlike the fields above, and is declared the same way on
        /// most payload interfaces here, so code holding several of them can compare IDs without
        /// knowing the concrete type.
        /// </summary>
        uint ID { get; set; }

        /// <summary>
        /// Reports validity as a bool; which fields it checks and what ranges it accepts are left
        /// to the implementing class.
        /// </summary>
        bool IsValid();
        /// <summary>
        /// Void and parameterless, so it can only reset the object in place; callers wanting a
        /// known starting state before reuse call it rather than build a new instance.
        /// </summary>
        void SetDefaultValues();
        /// <summary>
        /// Any class already inherits Equals and GetHashCode from Object; the rule C# collections
        /// rely on is that two objects equal under Equals must return the same hash code, so
        /// changing one of these in an implementation means changing the other.
        /// </summary>
        bool Equals(Object other);
        int GetHashCode();
        /// <summary>
        /// C# requires the out parameter to be assigned on every return path, including when false
        /// is returned, so the bool and not the payload value tells the caller whether the data can
        /// be used.
        /// </summary>
        bool GetPayloadData(out SPayload payload);
        /// <summary>
        /// The default of false is bound at compile time from the declaration the caller sees: a
        /// call through an IGPIO reference uses this default, a call on CGPIO directly uses the
        /// class's own, so the two only agree if both declare the same value.
        /// </summary>
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        /// <summary>
        /// Takes the concrete CGPIO rather than IGPIO, so only that class's instances, or classes
        /// derived from it, can be passed in.
        /// </summary>
        void SetValues(CGPIO gpio);
    }

   

    /// <summary>
    /// Reduced variant: only the _MSGL and _MSG pair plus ID, with the same seven methods as IGPIO;
    /// IMCCF and IMTCF have the same field shape under their own prefixes.
    /// </summary>
    public interface IGPIOATU
    {
        decimal GPIOATU_MSGL { get; set; }
        string GPIOATU_MSG { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CGPIOATU gpioatu);
    }

    /// <summary>
    /// Command contract holding one CGPIOATU; it has no ID property of its own and works with a
    /// whole SPacket instead of an SPayload.
    /// </summary>
    public interface IGPIOATUCmd
    {
        /// <summary>
        /// Settable and typed as the concrete class rather than IGPIOATU, so the held object can be
        /// swapped wholesale and must be a CGPIOATU or a class derived from it.
        /// </summary>
        CGPIOATU GPIOATU { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        /// <summary>
        /// Unlike GetPayloadData, this returns the SPacket directly with no bool, while
        /// SetPacketData below returns one, so only the packet-reading direction reports a result
        /// through its return value.
        /// </summary>
        SPacket GetPacketData();
        /// <summary>
        /// Has no isCopy parameter, unlike SetPayloadData, so callers through this interface have
        /// no way to pass that choice along.
        /// </summary>
        bool SetPacketData(SPacket packet);
        void SetValues(CGPIOATUCmd gpioatucmd);
    }
    /// <summary>
    /// Same shape as IGPIOATUCmd with CGPIO as the held type; the Cmd interfaces in this file
    /// differ only in the class they hold and the parameter type of SetValues.
    /// </summary>
    public interface IGPIOCmd
    {
        CGPIO GPIO { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CGPIOCmd gpiocmd);
    }

    /// <summary>
    /// Shares the _BXN field and the _MSGL and _MSG pair with IGPIO, but has a single _IC field
    /// where IGPIO has the _OPC, _OPN and _OPS fields.
    /// </summary>
    public interface IGPIOI
    {
        decimal GPIOI_BXN { get; set; }
        decimal GPIOI_IC { get; set; }
        decimal GPIOI_MSGL { get; set; }
        string GPIOI_MSG { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CGPIOI gpioi);
    }

   

    /// <summary>
    /// Command contract holding one CGPIOI, exchanged with an SPacket like the other Cmd
    /// interfaces.
    /// </summary>
    public interface IGPIOICmd
    {
        CGPIOI GPIOI { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CGPIOICmd gpioicmd);
    }

    /// <summary>
    /// Declares none of the validity, default or payload methods, so objects seen only through this
    /// interface are not read or written through SPayload or SPacket by this contract.
    /// </summary>
    public interface IGR128
    {
        /// <summary>
        /// The three counts are get-only here, so code using the interface can read but never set
        /// them; only the implementing class decides their values. As uint they cannot be negative,
        /// though zero is allowed by the type.
        /// </summary>
        uint MicrophoneCount { get; }
        uint OutputLineCount { get; }
        uint DanteCount { get; }


        /// <summary>
        /// Unlike the counts, Device and BoxDev are settable, so the referenced objects can be
        /// replaced after construction.
        /// </summary>
        CDevice Device { get; set; }
        CBoxDev BoxDev { get; set; }
    }

    /// <summary>
    /// Member for member the same as IGR128, but a separate type: an object typed as one cannot be
    /// passed where another is expected unless its class implements both.
    /// </summary>
    public interface IGR256
    {
        uint MicrophoneCount { get; }
        uint OutputLineCount { get; }
        uint DanteCount { get; }


        CDevice Device { get; set; }
        CBoxDev BoxDev { get; set; }
    }

    /// <summary>
    /// Third interface with the IGR128 shape; code meant to accept any of the three has to name
    /// each type, since they share no base interface here.
    /// </summary>
    public interface IGR512
    {
        uint MicrophoneCount { get; }
        uint OutputLineCount { get; }
        uint DanteCount { get; }

        
        CDevice Device { get; set; }
        CBoxDev BoxDev { get; set; }
    }

    /// <summary>
    /// Payload contract with a single _BXN field ahead of the _MSGL and _MSG pair, the same field
    /// shape as IMFG.
    /// </summary>
    public interface IHEARTBEAT
    {
        decimal HEARTBEAT_BXN { get; set; }
        decimal HEARTBEAT_MSGL { get; set; }
        string HEARTBEAT_MSG { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CHEARTBEAT heartbeat);
    }

    /// <summary>
    /// Command contract holding one CHEARTBEAT.
    /// </summary>
    public interface IHEARTBEATCmd
    {
        CHEARTBEAT HEARTBEAT { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CHEARTBEATCmd heartbeatcmd);
    }

    /// <summary>
    /// One of two payload interfaces here with no ID property; ObjectID and Type take its place.
    /// </summary>
    public interface IIDNode
    {
        uint ObjectID { get; set; }
        /// <summary>
        /// As a ushort, Type is limited to 0 through 65535 by the language, a narrower range than
        /// the uint ObjectID above.
        /// </summary>
        ushort Type { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CIDNode idnode);
    }

    /// <summary>
    /// Same field count as IHEARTBEAT, with a _TN field where IHEARTBEAT has _BXN.
    /// </summary>
    public interface IINTERNALHANDLERPING
    {
        decimal INTERNALHANDLERPING_TN { get; set; }
        decimal INTERNALHANDLERPING_MSGL { get; set; }
        string INTERNALHANDLERPING_MSG { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CINTERNALHANDLERPING internalhandlerping);
    }

    /// <summary>
    /// Command contract holding one CINTERNALHANDLERPING.
    /// </summary>
    public interface IINTERNALHANDLERPINGCmd
    {
        CINTERNALHANDLERPING INTERNALHANDLERPING { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CINTERNALHANDLERPINGCmd internalhandlerpingcmd);
    }

    /// <summary>
    /// Six decimal fields ahead of the _MSGL and _MSG pair, the same count as IMTX.
    /// </summary>
    public interface ILEVELQUERY
    {
        decimal LEVELQUERY_NLQ { get; set; }
        decimal LEVELQUERY_BXN { get; set; }
        decimal LEVELQUERY_EPT { get; set; }
        decimal LEVELQUERY_EPN { get; set; }
        decimal LEVELQUERY_MT { get; set; }
        decimal LEVELQUERY_MV { get; set; }
        decimal LEVELQUERY_MSGL { get; set; }
        string LEVELQUERY_MSG { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CLEVELQUERY levelquery);
    }

    /// <summary>
    /// Command contract holding one CLEVELQUERY.
    /// </summary>
    public interface ILEVELQUERYCmd
    {
        CLEVELQUERY LEVELQUERY { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CLEVELQUERYCmd levelquerycmd);
    }

    /// <summary>
    /// Payload contract with _BXN and _FT fields ahead of the _MSGL and _MSG pair.
    /// </summary>
    public interface ILOADSTAT
    {
        decimal LOADSTAT_BXN { get; set; }
        decimal LOADSTAT_FT { get; set; }
        decimal LOADSTAT_MSGL { get; set; }
        string LOADSTAT_MSG { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CLOADSTAT loadstat);
    }

   

    /// <summary>
    /// Command contract holding one CLOADSTAT.
    /// </summary>
    public interface ILOADSTATCmd
    {
        CLOADSTAT LOADSTAT { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CLOADSTATCmd loadstatcmd);
    }

    /// <summary>
    /// Has no ID property; instead it carries a size, a version byte, a count and an array of
    /// CIDNode entries.
    /// </summary>
    public interface ILocationID
    {
        uint TotalSize { get; set; }
        byte VersionNumber { get; set; }
        /// <summary>
        /// As a byte, Count holds at most 255; nothing in the interface ties it to IDNode.Length,
        /// so any agreement between the two is up to the implementing class and its callers.
        /// </summary>
        byte Count { get; set; }
        /// <summary>
        /// Settable as a whole array reference; assigning it replaces the array, and its elements
        /// are the concrete CIDNode class, so each is a reference that may be null unless the
        /// implementation fills it.
        /// </summary>
        CIDNode[] IDNode { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CLocationID locationid);
    }

    /// <summary>
    /// Payload contract with only the _MSGL and _MSG pair and an ID.
    /// </summary>
    public interface IMCCF
    {
        decimal MCCF_MSGL { get; set; }
        string MCCF_MSG { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMCCF mccf);
    }

    public interface IMCCFCmd
    {
        CMCCF MCCF { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CMCCFCmd mccfcmd);
    }

    /// <summary>
    /// Payload contract with a _BXN field ahead of the _MSGL and _MSG pair.
    /// </summary>
    public interface IMFG
    {
        decimal MFG_BXN { get; set; }
        decimal MFG_MSGL { get; set; }
        string MFG_MSG { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMFG mfg);
    }

    public interface IMFGCmd
    {
        CMFG MFG { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CMFGCmd mfgcmd);
    }

    /// <summary>
    /// Same field shape as IMCCF under the MTCF_ prefix.
    /// </summary>
    public interface IMTCF
    {
        decimal MTCF_MSGL { get; set; }
        string MTCF_MSG { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMTCF mtcf);
    }

    public interface IMTCFCmd
    {
        CMTCF MTCF { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CMTCFCmd mtcfcmd);
    }

    public interface IMTX
    {
        decimal MTX_EPTI { get; set; }
        decimal MTX_EPNI { get; set; }
        decimal MTX_EPTO { get; set; }
        decimal MTX_EPNO { get; set; }
        decimal MTX_CPAT { get; set; }
        decimal MTX_CPAV { get; set; }
        decimal MTX_MSGL { get; set; }
        string MTX_MSG { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMTX mtx);
    }

    /// <summary>
    /// Command contract holding one CMTX.
    /// </summary>
    public interface IMTXCmd
    {
        CMTX MTX { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CMTXCmd mtxcmd);
    }
    /// <summary>
    /// Groups an ID with 39 processing blocks: LEVEL, AEC, NC, AGC, ALC, GATE, 32 numbered filters
    /// and LIMITER. Each numbered filter has its own class, so the contract offers no array or
    /// common filter type; code handling every filter has to name each property.
    /// </summary>
    public interface IMicrophone
    {
        uint ID { get; set; }

        CMicrophoneLEVEL MicrophoneLEVEL { get; set; }
        CMicrophoneAEC MicrophoneAEC { get; set; }
        CMicrophoneNC MicrophoneNC { get; set; }
        CMicrophoneAGC MicrophoneAGC { get; set; }
        CMicrophoneALC MicrophoneALC { get; set; }
        CMicrophoneGATE MicrophoneGATE { get; set; }
        CMicrophoneFILTER_1 MicrophoneFILTER_1 { get; set; }
        CMicrophoneFILTER_2 MicrophoneFILTER_2 { get; set; }
        CMicrophoneFILTER_3 MicrophoneFILTER_3 { get; set; }
        CMicrophoneFILTER_4 MicrophoneFILTER_4 { get; set; }
        CMicrophoneFILTER_5 MicrophoneFILTER_5 { get; set; }
        CMicrophoneFILTER_6 MicrophoneFILTER_6 { get; set; }
        CMicrophoneFILTER_7 MicrophoneFILTER_7 { get; set; }
        CMicrophoneFILTER_8 MicrophoneFILTER_8 { get; set; }
        CMicrophoneFILTER_9 MicrophoneFILTER_9 { get; set; }
        CMicrophoneFILTER_10 MicrophoneFILTER_10 { get; set; }
        CMicrophoneFILTER_11 MicrophoneFILTER_11 { get; set; }
        CMicrophoneFILTER_12 MicrophoneFILTER_12 { get; set; }
        CMicrophoneFILTER_13 MicrophoneFILTER_13 { get; set; }
        CMicrophoneFILTER_14 MicrophoneFILTER_14 { get; set; }
        CMicrophoneFILTER_15 MicrophoneFILTER_15 { get; set; }
        CMicrophoneFILTER_16 MicrophoneFILTER_16 { get; set; }
        CMicrophoneFILTER_17 MicrophoneFILTER_17 { get; set; }
        CMicrophoneFILTER_18 MicrophoneFILTER_18 { get; set; }
        CMicrophoneFILTER_19 MicrophoneFILTER_19 { get; set; }
        CMicrophoneFILTER_20 MicrophoneFILTER_20 { get; set; }
        CMicrophoneFILTER_21 MicrophoneFILTER_21 { get; set; }
        CMicrophoneFILTER_22 MicrophoneFILTER_22 { get; set; }
        CMicrophoneFILTER_23 MicrophoneFILTER_23 { get; set; }
        CMicrophoneFILTER_24 MicrophoneFILTER_24 { get; set; }
        CMicrophoneFILTER_25 MicrophoneFILTER_25 { get; set; }
        CMicrophoneFILTER_26 MicrophoneFILTER_26 { get; set; }
        CMicrophoneFILTER_27 MicrophoneFILTER_27 { get; set; }
        CMicrophoneFILTER_28 MicrophoneFILTER_28 { get; set; }
        CMicrophoneFILTER_29 MicrophoneFILTER_29 { get; set; }
        CMicrophoneFILTER_30 MicrophoneFILTER_30 { get; set; }
        CMicrophoneFILTER_31 MicrophoneFILTER_31 { get; set; }
        CMicrophoneFILTER_32 MicrophoneFILTER_32 { get; set; }
        /// <summary>
        /// The limiter is declared after the 32 filters; each block is a settable reference to its
        /// own concrete class.
        /// </summary>
        CMicrophoneLIMITER MicrophoneLIMITER { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophone microphone);
    }

    /// <summary>
    /// Declares only ID beyond the common methods, as do IMicrophoneALC and the numbered filters
    /// from 5 onward.
    /// </summary>
    public interface IMicrophoneAEC
    {
        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneAEC microphoneaec);
    }

    /// <summary>
    /// Unlike the other field names in the microphone family, these use an AGC_ prefix with no
    /// Microphone part.
    /// </summary>
    public interface IMicrophoneAGC
    {
        /// <summary>
        /// Typed byte rather than bool, so the type allows any value from 0 to 255; which values
        /// count as enabled is up to the implementing class.
        /// </summary>
        byte AGC_ENABLE { get; set; }
        decimal AGC_GAIN { get; set; }
        decimal AGC_TARGET_LEVEL { get; set; }
        decimal AGC_RESPONSE_TIME { get; set; }
        decimal AGC_THRESHOLD { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneAGC microphoneagc);
    }

    /// <summary>
    /// Declares only ID beyond the common methods, like IMicrophoneAEC.
    /// </summary>
    public interface IMicrophoneALC
    {
        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneALC microphonealc);
    }

    /// <summary>
    /// Two byte fields, TYPE and BYPASS, three decimal fields and a string _ALL; only FILTER_1
    /// through FILTER_4 declare such fields, each under its own prefix.
    /// </summary>
    public interface IMicrophoneFILTER_1
    {
        byte FILTER_1_TYPE { get; set; }
        decimal FILTER_1_FCY { get; set; }
        decimal FILTER_1_GAIN { get; set; }
        decimal FILTER_1_BW { get; set; }
        byte FILTER_1_BYPASS { get; set; }
        /// <summary>
        /// A string next to the typed fields above; the contract does not say how its content
        /// relates to them.
        /// </summary>
        string FILTER_1_ALL { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_1 microphonefilter_1);
    }
    /// <summary>
    /// Interfaces in this file are ordered as text, so FILTER_10 follows FILTER_1 and FILTER_2
    /// comes only after FILTER_19.
    /// </summary>
    public interface IMicrophoneFILTER_10
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_10 microphonefilter_10);
    }

    public interface IMicrophoneFILTER_11
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_11 microphonefilter_11);
    }

    public interface IMicrophoneFILTER_12
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_12 microphonefilter_12);
    }

    public interface IMicrophoneFILTER_13
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_13 microphonefilter_13);
    }

    public interface IMicrophoneFILTER_14
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_14 microphonefilter_14);
    }

    public interface IMicrophoneFILTER_15
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_15 microphonefilter_15);
    }

    public interface IMicrophoneFILTER_16
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_16 microphonefilter_16);
    }

    public interface IMicrophoneFILTER_17
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_17 microphonefilter_17);
    }

    public interface IMicrophoneFILTER_18
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_18 microphonefilter_18);
    }

    /// <summary>
    /// Declares only ID beyond the common methods, like the other numbered filters from 5 onward.
    /// </summary>
    public interface IMicrophoneFILTER_19
    {
        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_19 microphonefilter_19);
    }

    /// <summary>
    /// Same field shape as FILTER_1 under the FILTER_2_ prefix; the two share no members, so
    /// copying between them means naming each field.
    /// </summary>
    public interface IMicrophoneFILTER_2
    {
        byte FILTER_2_TYPE { get; set; }
        decimal FILTER_2_FCY { get; set; }
        decimal FILTER_2_GAIN { get; set; }
        decimal FILTER_2_BW { get; set; }
        byte FILTER_2_BYPASS { get; set; }
        string FILTER_2_ALL { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_2 microphonefilter_2);
    }

    public interface IMicrophoneFILTER_20
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_20 microphonefilter_20);
    }

    public interface IMicrophoneFILTER_21
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_21 microphonefilter_21);
    }

    public interface IMicrophoneFILTER_22
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_22 microphonefilter_22);
    }

    public interface IMicrophoneFILTER_23
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_23 microphonefilter_23);
    }

    public interface IMicrophoneFILTER_24
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_24 microphonefilter_24);
    }

    public interface IMicrophoneFILTER_25
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_25 microphonefilter_25);
    }

    public interface IMicrophoneFILTER_26
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_26 microphonefilter_26);
    }

    public interface IMicrophoneFILTER_27
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_27 microphonefilter_27);
    }

    public interface IMicrophoneFILTER_28
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_28 microphonefilter_28);
    }

    public interface IMicrophoneFILTER_29
    {
        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_29 microphonefilter_29);
    }

    /// <summary>
    /// Third filter with typed fields, same shape as FILTER_1 under the FILTER_3_ prefix.
    /// </summary>
    public interface IMicrophoneFILTER_3
    {
        byte FILTER_3_TYPE { get; set; }
        decimal FILTER_3_FCY { get; set; }
        decimal FILTER_3_GAIN { get; set; }
        decimal FILTER_3_BW { get; set; }
        byte FILTER_3_BYPASS { get; set; }
        string FILTER_3_ALL { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_3 microphonefilter_3);
    }

    

    /// <summary>
    /// Declares only ID beyond the common methods, as do FILTER_31 and FILTER_32.
    /// </summary>
    public interface IMicrophoneFILTER_30
    {
        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_30 microphonefilter_30);
    }
    public interface IMicrophoneFILTER_31
    {
        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_31 microphonefilter_31);
    }
    public interface IMicrophoneFILTER_32
    {
        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_32 microphonefilter_32);
    }

    /// <summary>
    /// Last filter with typed fields; from FILTER_5 onward the interfaces declare only ID.
    /// </summary>
    public interface IMicrophoneFILTER_4
    {
        byte FILTER_4_TYPE { get; set; }
        decimal FILTER_4_FCY { get; set; }
        decimal FILTER_4_GAIN { get; set; }
        decimal FILTER_4_BW { get; set; }
        byte FILTER_4_BYPASS { get; set; }
        string FILTER_4_ALL { get; set; }

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_4 microphonefilter_4);
    }

    /// <summary>
    /// Declares only ID beyond the common methods; SetValues takes CMicrophoneFILTER_5, the class
    /// IMicrophone uses for its fifth filter.
    /// </summary>
    public interface IMicrophoneFILTER_5
    {

        uint ID { get; set; }

        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false);
        void SetValues(CMicrophoneFILTER_5 microphonefilter_5);
    }
    #endregion
}
