/*
 * Declares the contracts for a microphone channel record and its processing blocks. IMicrophone
 * aggregates one object per block, namely LEVEL, AEC, NC, AGC, ALC, GATE, FILTER_1 to FILTER_32
 * and LIMITER, besides its own ID. Each block interface declares its own ID and its own SPayload
 * conversion, so a block can be converted apart from the channel. Only LEVEL, AGC and FILTER_1 to
 * FILTER_4 declare properties beyond ID; every other block interface declares ID alone. All of
 * them share one method set, with SetValues taking the matching concrete class.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;


    public interface IMicrophone
    {
        #region PROPERTIES

        /// <summary>
        /// This is the ID of the channel record itself, separate from the ID property that each
        /// block object carries.
        /// </summary>
        uint ID { get; set; }

        /// <summary>
        /// Holds the LEVEL block, whose interface declares the gain, mute and LEVEL_PHAN_PWR
        /// properties; see IMicrophoneLEVEL below.
        /// </summary>
        CMicrophoneLEVEL MicrophoneLEVEL { get; set; }

        CMicrophoneAEC MicrophoneAEC { get; set; }

        CMicrophoneNC MicrophoneNC { get; set; }

        /// <summary>
        /// Of AEC, NC, AGC, ALC and GATE, only AGC's interface declares properties beyond ID; see
        /// IMicrophoneAGC below.
        /// </summary>
        CMicrophoneAGC MicrophoneAGC { get; set; }

        CMicrophoneALC MicrophoneALC { get; set; }

        CMicrophoneGATE MicrophoneGATE { get; set; }

        /// <summary>
        /// Each filter has its own class, CMicrophoneFILTER_1 to CMicrophoneFILTER_32, rather than
        /// one filter type held in an array. Code that visits every filter must therefore name all
        /// 32 properties one by one.
        /// </summary>
        CMicrophoneFILTER_1 MicrophoneFILTER_1 { get; set; }

        CMicrophoneFILTER_2 MicrophoneFILTER_2 { get; set; }

        CMicrophoneFILTER_3 MicrophoneFILTER_3 { get; set; }

        CMicrophoneFILTER_4 MicrophoneFILTER_4 { get; set; }

        /// <summary>
        /// From FILTER_5 through FILTER_32, the block interfaces declare only ID. Code holding just
        /// those interfaces can read nothing else from these objects.
        /// </summary>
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

        /// <summary>
        /// FILTER_32 is the last filter. The number of filters is fixed by these property
        /// declarations, not by a constant or an array length.
        /// </summary>
        CMicrophoneFILTER_32 MicrophoneFILTER_32 { get; set; }

        /// <summary>
        /// LIMITER closes the block list; its interface, like GATE's, declares ID only.
        /// </summary>
        CMicrophoneLIMITER MicrophoneLIMITER { get; set; }


        #endregion

        #region METHODS

        /// <summary>
        /// The signature takes no arguments. Whether the channel's validity takes the blocks into
        /// account is decided by the implementing class.
        /// </summary>
        bool IsValid();

        void SetDefaultValues();

        /// <summary>
        /// Equals and GetHashCode are redeclared so they appear on the interface. Any class already
        /// satisfies them through object, so overriding them is not enforced by this contract.
        /// </summary>
        bool Equals(object other);

        int GetHashCode();

        /// <summary>
        /// The whole channel converts into one SPayload. How the block objects contribute to it is
        /// not fixed by this contract.
        /// </summary>
        bool GetPayloadData(out SPayload payload);

        /// <summary>
        /// isCopy defaults to false; the same optional flag appears on every block's SetPayloadData
        /// below.
        /// </summary>
        bool SetPayloadData(SPayload payload, bool isCopy = false);

        /// <summary>
        /// Copying takes a CMicrophone rather than an IMicrophone, so the source must be that class
        /// or a type derived from it.
        /// </summary>
        void SetValues(CMicrophone microphone);


        #endregion
    }

    /// <summary>
    /// Declares only ID, so code holding an IMicrophoneAEC reads or writes nothing else without
    /// going through the concrete class.
    /// </summary>
    public interface IMicrophoneAEC
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        /// <summary>
        /// Each block has its own payload conversion, separate from the channel's GetPayloadData
        /// above.
        /// </summary>
        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        /// <summary>
        /// The parameter type matches the type that IMicrophone.MicrophoneAEC holds.
        /// </summary>
        void SetValues(CMicrophoneAEC microphoneaec);


        #endregion
    }

    /// <summary>
    /// AGC pairs a byte enable property with four float properties and an ID.
    /// </summary>
    public interface IMicrophoneAGC
    {
        #region PROPERTIES

        /// <summary>
        /// AGC_ENABLE is a byte, not a bool, so the type alone allows any value from 0 to 255. The
        /// accepted values are not stated in this contract.
        /// </summary>
        byte AGC_ENABLE { get; set; }

        /// <summary>
        /// AGC_GAIN, AGC_TARGET_LEVEL, AGC_RESPONSE_TIME and AGC_THRESHOLD are plain floats with no
        /// range stated here.
        /// </summary>
        float AGC_GAIN { get; set; }

        float AGC_TARGET_LEVEL { get; set; }

        float AGC_RESPONSE_TIME { get; set; }

        float AGC_THRESHOLD { get; set; }

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        /// <summary>
        /// Omitting isCopy passes false, as for every payload setter in this file.
        /// </summary>
        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneAGC microphoneagc);


        #endregion
    }

    /// <summary>
    /// Like AEC, ALC declares ID as its only property.
    /// </summary>
    public interface IMicrophoneALC
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneALC microphonealc);


        #endregion
    }

    /// <summary>
    /// FILTER_1 to FILTER_4 share this shape: byte TYPE and BYPASS, float FCY, GAIN and BW, and a
    /// string ALL. Each member is prefixed with its filter number, so the four interfaces have
    /// distinct member names.
    /// </summary>
    public interface IMicrophoneFILTER_1
    {
        #region PROPERTIES

        /// <summary>
        /// FILTER_1_TYPE is a byte, and this contract lists no type codes, so the valid values come
        /// from the implementation.
        /// </summary>
        byte FILTER_1_TYPE { get; set; }

        float FILTER_1_FCY { get; set; }

        float FILTER_1_GAIN { get; set; }

        float FILTER_1_BW { get; set; }

        /// <summary>
        /// BYPASS is a byte rather than a bool, like LEVEL_MUTE and AGC_ENABLE, so any value from 0
        /// to 255 fits the type.
        /// </summary>
        byte FILTER_1_BYPASS { get; set; }

        /// <summary>
        /// FILTER_1_ALL is a string held beside the separate numeric properties. The contract does
        /// not say how the string and those properties relate.
        /// </summary>
        string FILTER_1_ALL { get; set; }

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        /// <summary>
        /// SetValues takes the concrete CMicrophoneFILTER_1; each filter interface names its own
        /// class here.
        /// </summary>
        void SetValues(CMicrophoneFILTER_1 microphonefilter_1);


        #endregion
    }

    /// <summary>
    /// Interfaces in this file are ordered by name as text, so FILTER_10 to FILTER_19 come before
    /// FILTER_2. FILTER_10 declares ID only.
    /// </summary>
    public interface IMicrophoneFILTER_10
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_10 microphonefilter_10);


        #endregion
    }

    /// <summary>
    /// ID is the only property; the methods mirror the other blocks, with the parameter type
    /// changed.
    /// </summary>
    public interface IMicrophoneFILTER_11
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_11 microphonefilter_11);


        #endregion
    }

    /// <summary>
    /// Declares ID and the shared methods only, copying from CMicrophoneFILTER_12.
    /// </summary>
    public interface IMicrophoneFILTER_12
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_12 microphonefilter_12);


        #endregion
    }

    /// <summary>
    /// Has the same ID-only shape as FILTER_12, with SetValues typed to CMicrophoneFILTER_13.
    /// </summary>
    public interface IMicrophoneFILTER_13
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_13 microphonefilter_13);


        #endregion
    }

    /// <summary>
    /// ID-only block interface whose payload methods match FILTER_13's signatures.
    /// </summary>
    public interface IMicrophoneFILTER_14
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_14 microphonefilter_14);


        #endregion
    }

    /// <summary>
    /// Declares ID only; its SetValues names CMicrophoneFILTER_15 as the source type.
    /// </summary>
    public interface IMicrophoneFILTER_15
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_15 microphonefilter_15);


        #endregion
    }

    /// <summary>
    /// ID-only filter interface; the channel holds its object in MicrophoneFILTER_16.
    /// </summary>
    public interface IMicrophoneFILTER_16
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_16 microphonefilter_16);


        #endregion
    }

    /// <summary>
    /// Declares ID alone besides the common methods.
    /// </summary>
    public interface IMicrophoneFILTER_17
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_17 microphonefilter_17);


        #endregion
    }

    /// <summary>
    /// ID-only, like the neighbouring filter interfaces.
    /// </summary>
    public interface IMicrophoneFILTER_18
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_18 microphonefilter_18);


        #endregion
    }

    /// <summary>
    /// Last of the FILTER_1x group by text order; declares ID only.
    /// </summary>
    public interface IMicrophoneFILTER_19
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_19 microphonefilter_19);


        #endregion
    }

    /// <summary>
    /// FILTER_2 follows FILTER_1's shape with FILTER_2_ prefixed members: byte TYPE and BYPASS,
    /// float FCY, GAIN and BW, and a string ALL.
    /// </summary>
    public interface IMicrophoneFILTER_2
    {
        #region PROPERTIES

        byte FILTER_2_TYPE { get; set; }

        float FILTER_2_FCY { get; set; }

        float FILTER_2_GAIN { get; set; }

        float FILTER_2_BW { get; set; }

        /// <summary>
        /// As with FILTER_1, BYPASS and TYPE are bytes, so the type itself accepts 0 to 255.
        /// </summary>
        byte FILTER_2_BYPASS { get; set; }

        string FILTER_2_ALL { get; set; }

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_2 microphonefilter_2);


        #endregion
    }

    /// <summary>
    /// Starts the FILTER_2x group, which declares ID only throughout.
    /// </summary>
    public interface IMicrophoneFILTER_20
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_20 microphonefilter_20);


        #endregion
    }

    /// <summary>
    /// ID-only; SetValues copies from CMicrophoneFILTER_21.
    /// </summary>
    public interface IMicrophoneFILTER_21
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_21 microphonefilter_21);


        #endregion
    }

    /// <summary>
    /// ID-only filter interface with the common payload methods.
    /// </summary>
    public interface IMicrophoneFILTER_22
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_22 microphonefilter_22);


        #endregion
    }

    /// <summary>
    /// Declares ID as its sole property.
    /// </summary>
    public interface IMicrophoneFILTER_23
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_23 microphonefilter_23);


        #endregion
    }

    /// <summary>
    /// ID-only; its object sits in IMicrophone.MicrophoneFILTER_24.
    /// </summary>
    public interface IMicrophoneFILTER_24
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_24 microphonefilter_24);


        #endregion
    }

    /// <summary>
    /// Declares ID only, like the rest of FILTER_5 to FILTER_32.
    /// </summary>
    public interface IMicrophoneFILTER_25
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_25 microphonefilter_25);


        #endregion
    }

    /// <summary>
    /// ID-only filter interface.
    /// </summary>
    public interface IMicrophoneFILTER_26
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_26 microphonefilter_26);


        #endregion
    }

    /// <summary>
    /// Declares ID and the shared methods, nothing more.
    /// </summary>
    public interface IMicrophoneFILTER_27
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_27 microphonefilter_27);


        #endregion
    }

    /// <summary>
    /// ID-only; SetValues takes CMicrophoneFILTER_28.
    /// </summary>
    public interface IMicrophoneFILTER_28
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_28 microphonefilter_28);


        #endregion
    }

    /// <summary>
    /// Last of the FILTER_2x group; declares ID only.
    /// </summary>
    public interface IMicrophoneFILTER_29
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_29 microphonefilter_29);


        #endregion
    }

    /// <summary>
    /// FILTER_3 repeats the FILTER_1 shape under the FILTER_3_ prefix.
    /// </summary>
    public interface IMicrophoneFILTER_3
    {
        #region PROPERTIES

        byte FILTER_3_TYPE { get; set; }

        float FILTER_3_FCY { get; set; }

        float FILTER_3_GAIN { get; set; }

        float FILTER_3_BW { get; set; }

        byte FILTER_3_BYPASS { get; set; }

        /// <summary>
        /// FILTER_3_ALL again sits beside the numeric properties, with no relation stated in the
        /// contract.
        /// </summary>
        string FILTER_3_ALL { get; set; }

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_3 microphonefilter_3);


        #endregion
    }

    /// <summary>
    /// FILTER_30 to FILTER_32 sort after FILTER_3 by text order and declare ID only.
    /// </summary>
    public interface IMicrophoneFILTER_30
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_30 microphonefilter_30);


        #endregion
    }

    /// <summary>
    /// ID-only filter interface.
    /// </summary>
    public interface IMicrophoneFILTER_31
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_31 microphonefilter_31);


        #endregion
    }

    /// <summary>
    /// Highest-numbered filter; declares ID only.
    /// </summary>
    public interface IMicrophoneFILTER_32
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_32 microphonefilter_32);


        #endregion
    }

    /// <summary>
    /// FILTER_4 is the last filter interface with numeric properties; from FILTER_5 onward only ID
    /// is declared.
    /// </summary>
    public interface IMicrophoneFILTER_4
    {
        #region PROPERTIES

        byte FILTER_4_TYPE { get; set; }

        float FILTER_4_FCY { get; set; }

        float FILTER_4_GAIN { get; set; }

        float FILTER_4_BW { get; set; }

        byte FILTER_4_BYPASS { get; set; }

        string FILTER_4_ALL { get; set; }

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        /// <summary>
        /// Copies from CMicrophoneFILTER_4, the type held by IMicrophone.MicrophoneFILTER_4.
        /// </summary>
        void SetValues(CMicrophoneFILTER_4 microphonefilter_4);


        #endregion
    }

    /// <summary>
    /// First of the ID-only filters in numeric order.
    /// </summary>
    public interface IMicrophoneFILTER_5
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_5 microphonefilter_5);


        #endregion
    }

    /// <summary>
    /// Declares ID only.
    /// </summary>
    public interface IMicrophoneFILTER_6
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_6 microphonefilter_6);


        #endregion
    }

    /// <summary>
    /// ID-only filter interface.
    /// </summary>
    public interface IMicrophoneFILTER_7
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_7 microphonefilter_7);


        #endregion
    }

    /// <summary>
    /// Declares ID and the common methods.
    /// </summary>
    public interface IMicrophoneFILTER_8
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_8 microphonefilter_8);


        #endregion
    }

    /// <summary>
    /// ID-only; ends the filter interfaces in this file.
    /// </summary>
    public interface IMicrophoneFILTER_9
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneFILTER_9 microphonefilter_9);


        #endregion
    }

    /// <summary>
    /// GATE declares ID as its only property.
    /// </summary>
    public interface IMicrophoneGATE
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneGATE microphonegate);


        #endregion
    }

    /// <summary>
    /// LEVEL mixes one float, LEVEL_GAIN_FINE, with three byte properties: LEVEL_MUTE,
    /// LEVEL_PHAN_PWR and LEVEL_GAIN_COARSE.
    /// </summary>
    public interface IMicrophoneLEVEL
    {
        #region PROPERTIES

        /// <summary>
        /// The fine gain is a float, while LEVEL_GAIN_COARSE is a byte, so the coarse property
        /// holds only whole values from 0 to 255.
        /// </summary>
        float LEVEL_GAIN_FINE { get; set; }

        /// <summary>
        /// LEVEL_MUTE is a byte, so the type does not restrict it to two states.
        /// </summary>
        byte LEVEL_MUTE { get; set; }

        byte LEVEL_PHAN_PWR { get; set; }

        byte LEVEL_GAIN_COARSE { get; set; }

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        /// <summary>
        /// Copies from a CMicrophoneLEVEL, the same type that IMicrophone.MicrophoneLEVEL holds.
        /// </summary>
        void SetValues(CMicrophoneLEVEL microphonelevel);


        #endregion
    }

    /// <summary>
    /// LIMITER declares ID only, like GATE, NC, AEC and ALC.
    /// </summary>
    public interface IMicrophoneLIMITER
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneLIMITER microphonelimiter);


        #endregion
    }

    /// <summary>
    /// NC, last in the file by name, declares ID as its only property.
    /// </summary>
    public interface IMicrophoneNC
    {
        #region PROPERTIES

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        /// <summary>
        /// Payload conversion follows the same out-parameter and bool pattern as every block above.
        /// </summary>
        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMicrophoneNC microphonenc);


        #endregion
    }



}
