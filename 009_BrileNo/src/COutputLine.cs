/*
 * Holds one output line's settings as a 32-bit ID plus 69 owned child objects: a LEVEL, a NOM, 32
 * FILTER children, 32 GRAPHICEQ children, a LIMITER, a DELAY and a COMPRESSOR. It moves them
 * between three forms: live object state, a nested binary payload, and comma-separated EPA text.
 * Every write to the ID is clamped and announced through PropertyChanged, while the children are
 * swapped in and out through plain properties. Every bulk operation walks the children in one
 * fixed order. That order is the contract: it fixes the byte layout that GetPayloadData writes and
 * SetPayloadData reads back, and it matches the sub-block numbers 1 to 69 used by
 * GetEPAMacroString.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// Callers reach this class through IOutputLine. INotifyPropertyChanged is met by the
    /// PropertyChanged event declared at the end, and in this class only the ID setter triggers
    /// that event.
    /// </summary>
    public class COutputLine : IOutputLine, INotifyPropertyChanged
    {
        /// <summary>
        /// Default construction leaves a fully populated object. The field initializers have
        /// already created all 69 children before this body runs. SetDefaultValues then sets this
        /// line's ID to 0, resets each child, and gives each child the ID 1.
        /// </summary>
        public COutputLine()
        {
            // Initialize struct
            this.SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor. Chaining to this() first builds and resets a default object. SetValues
        /// then overwrites the ID and replaces every child with a fresh copy, so the new line
        /// shares no child instances with the source. A null argument throws NullReferenceException
        /// inside SetValues as soon as it reads outputline.ID.
        /// </summary>
        public COutputLine(COutputLine outputline)
            : this() // Chain constructor
        {
            // Copy properties
            this.SetValues(outputline);
        }

        /// <summary>
        /// The finalizer has an empty body, so collecting an instance runs no cleanup of its own.
        /// </summary>
        ~COutputLine() { }

        /// <summary>
        /// Sequential layout with Pack = 1 fixes the field order and leaves out padding. With a
        /// single UInt32 the struct is exactly 4 bytes, the same width that GetPayloadData writes
        /// for the ID at the front of the payload.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    	private struct SOutputLine
        {
            /// <summary>
            /// Raw storage for the ID. Inside this class only the ID setter writes it, after
            /// clamping. Equals and IsValid read it directly and bypass the getter.
            /// </summary>
            public UInt32 ID;
        }

    	/// <summary>
    	/// As a struct field it is zeroed before any constructor code runs, so the ID already reads
    	/// 0 before SetDefaultValues assigns it.
    	/// </summary>
    	private SOutputLine _OutputLine;

    	/// <summary>
    	/// Each child is created here, before the constructor body, so SetDefaultValues can call
    	/// into all of them at once. The child properties below can later replace any of these
    	/// instances with whatever reference they are given.
    	/// </summary>
    	private COutputLineLEVEL _OutputLineLEVEL = new COutputLineLEVEL();
    	/// <summary>
    	/// NOM is the second child in every traversal and sub-block 2 in GetEPAMacroString.
    	/// </summary>
    	private COutputLineNOM _OutputLineNOM = new COutputLineNOM();
    	/// <summary>
    	/// FILTER_1 through FILTER_32 take traversal positions and macro sub-block numbers 3 to 34,
    	/// so FILTER_n is sub-block n + 2. For example, FILTER_3 here is sub-block 5.
    	/// </summary>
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
    	/// <summary>
    	/// GRAPHICEQ_1 through GRAPHICEQ_32 follow the filters at positions 35 to 66, so
    	/// GRAPHICEQ_n is sub-block n + 34. For example, GRAPHICEQ_6 is handled by case 40.
    	/// </summary>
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
    	/// <summary>
    	/// LIMITER, DELAY and COMPRESSOR close every traversal as sub-blocks 67, 68 and 69.
    	/// COMPRESSOR's bytes are therefore the last ones in the serialized payload.
    	/// </summary>
    	private COutputLineLIMITER _OutputLineLIMITER = new COutputLineLIMITER();
    	private COutputLineDELAY _OutputLineDELAY = new COutputLineDELAY();
    	private COutputLineCOMPRESSOR _OutputLineCOMPRESSOR = new COutputLineCOMPRESSOR();

        /// <summary>
        /// The ID normalizes rather than rejects. A value outside [ID_Min, ID_Max] is pulled into
        /// range before it is validated and stored.
        /// </summary>
        public UInt32 ID
        {
            get
            {
                // Reading does no validation; it returns whatever the struct field holds.
                return _OutputLine.ID;
            }
            set
            {
                // The setter works on a local copy, so the clamped value, not the caller's raw
                // value, is the one that is validated and stored.
                UInt32 id = value;

                // Confirm value is within range
                if (id > ID_Max)
                {
                    // Example: assigning 0xFFFFFFFF stores 0xFFFFFF00. Assigning 0xFFFFFF00 or
                    // anything below it is kept as given.
                    id = ID_Max;
                }
                if (id < ID_Min)
                {
                    id = ID_Min;
                }

                // Check precision of value
                if (IsValidID(id))
                {
                    // Set value
                    _OutputLine.ID = id;
                    // After clamping, IsValidID accepts every value, so each assignment stores the
                    // value and raises PropertyChanged with the name "ID". The event fires even
                    // when the new ID equals the old one.
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Plain accessor pair with no null check and no change notification. LEVEL is the first
        /// child everywhere. Its nested payload starts right after the 4 ID bytes, and it is
        /// sub-block 1 in GetEPAMacroString.
        /// </summary>
        public COutputLineLEVEL OutputLineLEVEL
        {
        	get
            {
            	return _OutputLineLEVEL;
            }
            set
            {
                // Assignment replaces the instance. Code still holding the previous LEVEL object
                // keeps an object that this line no longer reads or serializes.
                _OutputLineLEVEL = value;
            }
        }

        /// <summary>
        /// NOM is the second child: the second nested payload and macro sub-block 2. If it is set
        /// to null, SetDefaultValues, GetEPAConfigString and Equals (once Equals reaches this
        /// field) throw NullReferenceException.
        /// </summary>
        public COutputLineNOM OutputLineNOM
        {
        	get
            {
            	return _OutputLineNOM;
            }
            set
            {
                _OutputLineNOM = value;
            }
        }

        /// <summary>
        /// FILTER_1 is the first of 32 filter children. It is third in traversal order, third among
        /// the nested payloads, and macro sub-block 3.
        /// </summary>
        public COutputLineFILTER_1 OutputLineFILTER_1
        {
        	get
            {
            	return _OutputLineFILTER_1;
            }
            set
            {
                _OutputLineFILTER_1 = value;
            }
        }

        /// <summary>
        /// FILTER_2 is sub-block 4. Its nested payload follows FILTER_1's bytes directly, with no
        /// gap or separator.
        /// </summary>
        public COutputLineFILTER_2 OutputLineFILTER_2
        {
        	get
            {
            	return _OutputLineFILTER_2;
            }
            set
            {
                _OutputLineFILTER_2 = value;
            }
        }

        /// <summary>
        /// FILTER_3 is sub-block 5, the fifth nested payload.
        /// </summary>
        public COutputLineFILTER_3 OutputLineFILTER_3
        {
        	get
            {
            	return _OutputLineFILTER_3;
            }
            set
            {
                _OutputLineFILTER_3 = value;
            }
        }

        /// <summary>
        /// FILTER_4 is sub-block 6. Like every child property, the setter stores the reference it
        /// is given without copying it.
        /// </summary>
        public COutputLineFILTER_4 OutputLineFILTER_4
        {
        	get
            {
            	return _OutputLineFILTER_4;
            }
            set
            {
                _OutputLineFILTER_4 = value;
            }
        }

        /// <summary>
        /// FILTER_5 is sub-block 7. The getter returns the live instance, so changes made through
        /// it alter this line directly.
        /// </summary>
        public COutputLineFILTER_5 OutputLineFILTER_5
        {
        	get
            {
            	return _OutputLineFILTER_5;
            }
            set
            {
                _OutputLineFILTER_5 = value;
            }
        }

        /// <summary>
        /// FILTER_6 is sub-block 8, the eighth nested payload.
        /// </summary>
        public COutputLineFILTER_6 OutputLineFILTER_6
        {
        	get
            {
            	return _OutputLineFILTER_6;
            }
            set
            {
                _OutputLineFILTER_6 = value;
            }
        }

        /// <summary>
        /// FILTER_7 is sub-block 9, following the rule FILTER_n = n + 2.
        /// </summary>
        public COutputLineFILTER_7 OutputLineFILTER_7
        {
        	get
            {
            	return _OutputLineFILTER_7;
            }
            set
            {
                _OutputLineFILTER_7 = value;
            }
        }

        /// <summary>
        /// FILTER_8 is sub-block 10, the tenth nested payload after the ID.
        /// </summary>
        public COutputLineFILTER_8 OutputLineFILTER_8
        {
        	get
            {
            	return _OutputLineFILTER_8;
            }
            set
            {
                _OutputLineFILTER_8 = value;
            }
        }

        /// <summary>
        /// FILTER_9 is sub-block 11.
        /// </summary>
        public COutputLineFILTER_9 OutputLineFILTER_9
        {
        	get
            {
            	return _OutputLineFILTER_9;
            }
            set
            {
                _OutputLineFILTER_9 = value;
            }
        }

        /// <summary>
        /// FILTER_10 is sub-block 12. It is the twelfth nested payload and the twelfth child
        /// compared by Equals.
        /// </summary>
        public COutputLineFILTER_10 OutputLineFILTER_10
        {
        	get
            {
            	return _OutputLineFILTER_10;
            }
            set
            {
                _OutputLineFILTER_10 = value;
            }
        }

        /// <summary>
        /// FILTER_11 is sub-block 13.
        /// </summary>
        public COutputLineFILTER_11 OutputLineFILTER_11
        {
        	get
            {
            	return _OutputLineFILTER_11;
            }
            set
            {
                _OutputLineFILTER_11 = value;
            }
        }

        /// <summary>
        /// FILTER_12 is sub-block 14.
        /// </summary>
        public COutputLineFILTER_12 OutputLineFILTER_12
        {
        	get
            {
            	return _OutputLineFILTER_12;
            }
            set
            {
                _OutputLineFILTER_12 = value;
            }
        }

        /// <summary>
        /// FILTER_13 is sub-block 15.
        /// </summary>
        public COutputLineFILTER_13 OutputLineFILTER_13
        {
        	get
            {
            	return _OutputLineFILTER_13;
            }
            set
            {
                _OutputLineFILTER_13 = value;
            }
        }

        /// <summary>
        /// FILTER_14 is sub-block 16.
        /// </summary>
        public COutputLineFILTER_14 OutputLineFILTER_14
        {
        	get
            {
            	return _OutputLineFILTER_14;
            }
            set
            {
                _OutputLineFILTER_14 = value;
            }
        }

        /// <summary>
        /// FILTER_15 is sub-block 17.
        /// </summary>
        public COutputLineFILTER_15 OutputLineFILTER_15
        {
        	get
            {
            	return _OutputLineFILTER_15;
            }
            set
            {
                _OutputLineFILTER_15 = value;
            }
        }

        /// <summary>
        /// FILTER_16 is sub-block 18, halfway through the 32 filter children.
        /// </summary>
        public COutputLineFILTER_16 OutputLineFILTER_16
        {
        	get
            {
            	return _OutputLineFILTER_16;
            }
            set
            {
                _OutputLineFILTER_16 = value;
            }
        }

        /// <summary>
        /// FILTER_17 is sub-block 19.
        /// </summary>
        public COutputLineFILTER_17 OutputLineFILTER_17
        {
        	get
            {
            	return _OutputLineFILTER_17;
            }
            set
            {
                _OutputLineFILTER_17 = value;
            }
        }

        /// <summary>
        /// FILTER_18 is sub-block 20.
        /// </summary>
        public COutputLineFILTER_18 OutputLineFILTER_18
        {
        	get
            {
            	return _OutputLineFILTER_18;
            }
            set
            {
                _OutputLineFILTER_18 = value;
            }
        }

        /// <summary>
        /// FILTER_19 is sub-block 21.
        /// </summary>
        public COutputLineFILTER_19 OutputLineFILTER_19
        {
        	get
            {
            	return _OutputLineFILTER_19;
            }
            set
            {
                _OutputLineFILTER_19 = value;
            }
        }

        /// <summary>
        /// FILTER_20 is sub-block 22, the twenty-second nested payload.
        /// </summary>
        public COutputLineFILTER_20 OutputLineFILTER_20
        {
        	get
            {
            	return _OutputLineFILTER_20;
            }
            set
            {
                _OutputLineFILTER_20 = value;
            }
        }

        /// <summary>
        /// FILTER_21 is sub-block 23.
        /// </summary>
        public COutputLineFILTER_21 OutputLineFILTER_21
        {
        	get
            {
            	return _OutputLineFILTER_21;
            }
            set
            {
                _OutputLineFILTER_21 = value;
            }
        }

        /// <summary>
        /// FILTER_22 is sub-block 24.
        /// </summary>
        public COutputLineFILTER_22 OutputLineFILTER_22
        {
        	get
            {
            	return _OutputLineFILTER_22;
            }
            set
            {
                _OutputLineFILTER_22 = value;
            }
        }

        /// <summary>
        /// FILTER_23 is sub-block 25.
        /// </summary>
        public COutputLineFILTER_23 OutputLineFILTER_23
        {
        	get
            {
            	return _OutputLineFILTER_23;
            }
            set
            {
                _OutputLineFILTER_23 = value;
            }
        }

        /// <summary>
        /// FILTER_24 is sub-block 26.
        /// </summary>
        public COutputLineFILTER_24 OutputLineFILTER_24
        {
        	get
            {
            	return _OutputLineFILTER_24;
            }
            set
            {
                _OutputLineFILTER_24 = value;
            }
        }

        /// <summary>
        /// FILTER_25 is sub-block 27.
        /// </summary>
        public COutputLineFILTER_25 OutputLineFILTER_25
        {
        	get
            {
            	return _OutputLineFILTER_25;
            }
            set
            {
                _OutputLineFILTER_25 = value;
            }
        }

        /// <summary>
        /// FILTER_26 is sub-block 28.
        /// </summary>
        public COutputLineFILTER_26 OutputLineFILTER_26
        {
        	get
            {
            	return _OutputLineFILTER_26;
            }
            set
            {
                _OutputLineFILTER_26 = value;
            }
        }

        /// <summary>
        /// FILTER_27 is sub-block 29.
        /// </summary>
        public COutputLineFILTER_27 OutputLineFILTER_27
        {
        	get
            {
            	return _OutputLineFILTER_27;
            }
            set
            {
                _OutputLineFILTER_27 = value;
            }
        }

        /// <summary>
        /// FILTER_28 is sub-block 30.
        /// </summary>
        public COutputLineFILTER_28 OutputLineFILTER_28
        {
        	get
            {
            	return _OutputLineFILTER_28;
            }
            set
            {
                _OutputLineFILTER_28 = value;
            }
        }

        /// <summary>
        /// FILTER_29 is sub-block 31.
        /// </summary>
        public COutputLineFILTER_29 OutputLineFILTER_29
        {
        	get
            {
            	return _OutputLineFILTER_29;
            }
            set
            {
                _OutputLineFILTER_29 = value;
            }
        }

        /// <summary>
        /// FILTER_30 is sub-block 32.
        /// </summary>
        public COutputLineFILTER_30 OutputLineFILTER_30
        {
        	get
            {
            	return _OutputLineFILTER_30;
            }
            set
            {
                _OutputLineFILTER_30 = value;
            }
        }

        /// <summary>
        /// FILTER_31 is sub-block 33.
        /// </summary>
        public COutputLineFILTER_31 OutputLineFILTER_31
        {
        	get
            {
            	return _OutputLineFILTER_31;
            }
            set
            {
                _OutputLineFILTER_31 = value;
            }
        }

        /// <summary>
        /// FILTER_32 is the last filter child, sub-block 34. The GRAPHICEQ children start
        /// immediately after its payload bytes.
        /// </summary>
        public COutputLineFILTER_32 OutputLineFILTER_32
        {
        	get
            {
            	return _OutputLineFILTER_32;
            }
            set
            {
                _OutputLineFILTER_32 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_1 is the first of 32 GRAPHICEQ children and follows FILTER_32. It is traversal
        /// position and macro sub-block 35, so GRAPHICEQ_n is sub-block n + 34.
        /// </summary>
        public COutputLineGRAPHICEQ_1 OutputLineGRAPHICEQ_1
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_1;
            }
            set
            {
                _OutputLineGRAPHICEQ_1 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_2 is sub-block 36.
        /// </summary>
        public COutputLineGRAPHICEQ_2 OutputLineGRAPHICEQ_2
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_2;
            }
            set
            {
                _OutputLineGRAPHICEQ_2 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_3 is sub-block 37.
        /// </summary>
        public COutputLineGRAPHICEQ_3 OutputLineGRAPHICEQ_3
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_3;
            }
            set
            {
                _OutputLineGRAPHICEQ_3 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_4 is sub-block 38.
        /// </summary>
        public COutputLineGRAPHICEQ_4 OutputLineGRAPHICEQ_4
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_4;
            }
            set
            {
                _OutputLineGRAPHICEQ_4 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5 is sub-block 39.
        /// </summary>
        public COutputLineGRAPHICEQ_5 OutputLineGRAPHICEQ_5
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_5;
            }
            set
            {
                _OutputLineGRAPHICEQ_5 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6 is sub-block 40, which equals 6 + 34.
        /// </summary>
        public COutputLineGRAPHICEQ_6 OutputLineGRAPHICEQ_6
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_6;
            }
            set
            {
                _OutputLineGRAPHICEQ_6 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_7 is sub-block 41.
        /// </summary>
        public COutputLineGRAPHICEQ_7 OutputLineGRAPHICEQ_7
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_7;
            }
            set
            {
                _OutputLineGRAPHICEQ_7 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_8 is sub-block 42.
        /// </summary>
        public COutputLineGRAPHICEQ_8 OutputLineGRAPHICEQ_8
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_8;
            }
            set
            {
                _OutputLineGRAPHICEQ_8 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_9 is sub-block 43.
        /// </summary>
        public COutputLineGRAPHICEQ_9 OutputLineGRAPHICEQ_9
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_9;
            }
            set
            {
                _OutputLineGRAPHICEQ_9 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_10 is sub-block 44, the forty-fourth nested payload.
        /// </summary>
        public COutputLineGRAPHICEQ_10 OutputLineGRAPHICEQ_10
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_10;
            }
            set
            {
                _OutputLineGRAPHICEQ_10 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_11 is sub-block 45.
        /// </summary>
        public COutputLineGRAPHICEQ_11 OutputLineGRAPHICEQ_11
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_11;
            }
            set
            {
                _OutputLineGRAPHICEQ_11 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_12 is sub-block 46.
        /// </summary>
        public COutputLineGRAPHICEQ_12 OutputLineGRAPHICEQ_12
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_12;
            }
            set
            {
                _OutputLineGRAPHICEQ_12 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_13 is sub-block 47.
        /// </summary>
        public COutputLineGRAPHICEQ_13 OutputLineGRAPHICEQ_13
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_13;
            }
            set
            {
                _OutputLineGRAPHICEQ_13 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_14 is sub-block 48.
        /// </summary>
        public COutputLineGRAPHICEQ_14 OutputLineGRAPHICEQ_14
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_14;
            }
            set
            {
                _OutputLineGRAPHICEQ_14 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_15 is sub-block 49.
        /// </summary>
        public COutputLineGRAPHICEQ_15 OutputLineGRAPHICEQ_15
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_15;
            }
            set
            {
                _OutputLineGRAPHICEQ_15 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_16 is sub-block 50, halfway through the GRAPHICEQ children.
        /// </summary>
        public COutputLineGRAPHICEQ_16 OutputLineGRAPHICEQ_16
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_16;
            }
            set
            {
                _OutputLineGRAPHICEQ_16 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_17 is sub-block 51.
        /// </summary>
        public COutputLineGRAPHICEQ_17 OutputLineGRAPHICEQ_17
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_17;
            }
            set
            {
                _OutputLineGRAPHICEQ_17 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_18 is sub-block 52.
        /// </summary>
        public COutputLineGRAPHICEQ_18 OutputLineGRAPHICEQ_18
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_18;
            }
            set
            {
                _OutputLineGRAPHICEQ_18 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_19 is sub-block 53.
        /// </summary>
        public COutputLineGRAPHICEQ_19 OutputLineGRAPHICEQ_19
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_19;
            }
            set
            {
                _OutputLineGRAPHICEQ_19 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_20 is sub-block 54.
        /// </summary>
        public COutputLineGRAPHICEQ_20 OutputLineGRAPHICEQ_20
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_20;
            }
            set
            {
                _OutputLineGRAPHICEQ_20 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_21 is sub-block 55.
        /// </summary>
        public COutputLineGRAPHICEQ_21 OutputLineGRAPHICEQ_21
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_21;
            }
            set
            {
                _OutputLineGRAPHICEQ_21 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_22 is sub-block 56.
        /// </summary>
        public COutputLineGRAPHICEQ_22 OutputLineGRAPHICEQ_22
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_22;
            }
            set
            {
                _OutputLineGRAPHICEQ_22 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_23 is sub-block 57.
        /// </summary>
        public COutputLineGRAPHICEQ_23 OutputLineGRAPHICEQ_23
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_23;
            }
            set
            {
                _OutputLineGRAPHICEQ_23 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_24 is sub-block 58.
        /// </summary>
        public COutputLineGRAPHICEQ_24 OutputLineGRAPHICEQ_24
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_24;
            }
            set
            {
                _OutputLineGRAPHICEQ_24 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_25 is sub-block 59.
        /// </summary>
        public COutputLineGRAPHICEQ_25 OutputLineGRAPHICEQ_25
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_25;
            }
            set
            {
                _OutputLineGRAPHICEQ_25 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_26 is sub-block 60.
        /// </summary>
        public COutputLineGRAPHICEQ_26 OutputLineGRAPHICEQ_26
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_26;
            }
            set
            {
                _OutputLineGRAPHICEQ_26 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_27 is sub-block 61.
        /// </summary>
        public COutputLineGRAPHICEQ_27 OutputLineGRAPHICEQ_27
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_27;
            }
            set
            {
                _OutputLineGRAPHICEQ_27 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_28 is sub-block 62.
        /// </summary>
        public COutputLineGRAPHICEQ_28 OutputLineGRAPHICEQ_28
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_28;
            }
            set
            {
                _OutputLineGRAPHICEQ_28 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_29 is sub-block 63.
        /// </summary>
        public COutputLineGRAPHICEQ_29 OutputLineGRAPHICEQ_29
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_29;
            }
            set
            {
                _OutputLineGRAPHICEQ_29 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_30 is sub-block 64.
        /// </summary>
        public COutputLineGRAPHICEQ_30 OutputLineGRAPHICEQ_30
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_30;
            }
            set
            {
                _OutputLineGRAPHICEQ_30 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_31 is sub-block 65.
        /// </summary>
        public COutputLineGRAPHICEQ_31 OutputLineGRAPHICEQ_31
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_31;
            }
            set
            {
                _OutputLineGRAPHICEQ_31 = value;
            }
        }

        /// <summary>
        /// GRAPHICEQ_32 is the last GRAPHICEQ child, sub-block 66.
        /// </summary>
        public COutputLineGRAPHICEQ_32 OutputLineGRAPHICEQ_32
        {
        	get
            {
            	return _OutputLineGRAPHICEQ_32;
            }
            set
            {
                _OutputLineGRAPHICEQ_32 = value;
            }
        }

        /// <summary>
        /// LIMITER is sub-block 67, the first of the three single children that follow the 64
        /// numbered ones.
        /// </summary>
        public COutputLineLIMITER OutputLineLIMITER
        {
        	get
            {
            	return _OutputLineLIMITER;
            }
            set
            {
                _OutputLineLIMITER = value;
            }
        }

        /// <summary>
        /// DELAY is sub-block 68, the sixty-eighth nested payload.
        /// </summary>
        public COutputLineDELAY OutputLineDELAY
        {
        	get
            {
            	return _OutputLineDELAY;
            }
            set
            {
                _OutputLineDELAY = value;
            }
        }

        /// <summary>
        /// COMPRESSOR is sub-block 69, the final child in every traversal. Its bytes end the
        /// payload, and it is the last comparison Equals makes.
        /// </summary>
        public COutputLineCOMPRESSOR OutputLineCOMPRESSOR
        {
        	get
            {
            	return _OutputLineCOMPRESSOR;
            }
            set
            {
                _OutputLineCOMPRESSOR = value;
            }
        }

		// Basic informational and range properties
		public static UInt32 ID_Max { get { return 0xffffff00; } } 
		/// <summary>
		/// These are the ID range limits: ID_Max, declared just above, is 0xffffff00, and ID_Min is
		/// 0. The setter clamps to these two properties, while IsValidID repeats the same bounds as
		/// literal values.
		/// </summary>
		public static UInt32 ID_Min { get { return 0; } } 
		/// <summary>
		/// This default matches the literal 0 that SetDefaultValues assigns to this line's ID.
		/// </summary>
		public static UInt32 ID_Default { get { return 0; } } 
		/// <summary>
		/// The step is 1. IsValidID tests for it as (id - 0) % 1, measuring the step from ID_Min.
		/// </summary>
		public static UInt32 ID_Increment { get { return 1; } } 
		public static byte ID_Precision { get { return 1; } } 
		/// <summary>
		/// ReadOnly is false, consistent with the public ID setter.
		/// </summary>
		public static bool ID_ReadOnly { get { return false; } } 
		public static UInt32 ID_ArrayCount { get { return 0; } } 
		public static string ID_Description { get { return ""; } } 
		public static UInt32 ID_ParameterNumber { get { return 0; } } 
		/// <summary>
		/// The value 0 here is exactly what GetEPAPayloadLength turns into text.
		/// </summary>
		public static UInt32 ID_MaxParameterSize { get { return 0; } } 
		public static UInt32 ID_PropertyID { get { return 286; } } 

        // Generic methods
        public virtual void SetDefaultValues()
        {
            // Resets the whole line. The line's own ID is set to 0 through the clamping setter,
            // which raises PropertyChanged if anyone is subscribed. Each child then runs its own
            // SetDefaultValues and afterwards has its ID forced to 1. Because the ID is assigned
            // after each child's reset, the value 1 holds no matter what that child's own defaults
            // contain.
            this.ID = 0;
    		this.OutputLineLEVEL.SetDefaultValues();
            // Every child gets the ID 1, independent of the ID of the line that owns it.
            this.OutputLineLEVEL.ID = 1;
    		this.OutputLineNOM.SetDefaultValues();
            this.OutputLineNOM.ID = 1;
    		this.OutputLineFILTER_1.SetDefaultValues();
            this.OutputLineFILTER_1.ID = 1;
    		this.OutputLineFILTER_2.SetDefaultValues();
            this.OutputLineFILTER_2.ID = 1;
    		this.OutputLineFILTER_3.SetDefaultValues();
            this.OutputLineFILTER_3.ID = 1;
    		this.OutputLineFILTER_4.SetDefaultValues();
            this.OutputLineFILTER_4.ID = 1;
    		this.OutputLineFILTER_5.SetDefaultValues();
            this.OutputLineFILTER_5.ID = 1;
    		this.OutputLineFILTER_6.SetDefaultValues();
            this.OutputLineFILTER_6.ID = 1;
    		this.OutputLineFILTER_7.SetDefaultValues();
            this.OutputLineFILTER_7.ID = 1;
    		this.OutputLineFILTER_8.SetDefaultValues();
            this.OutputLineFILTER_8.ID = 1;
    		this.OutputLineFILTER_9.SetDefaultValues();
            this.OutputLineFILTER_9.ID = 1;
    		this.OutputLineFILTER_10.SetDefaultValues();
            this.OutputLineFILTER_10.ID = 1;
    		this.OutputLineFILTER_11.SetDefaultValues();
            this.OutputLineFILTER_11.ID = 1;
    		this.OutputLineFILTER_12.SetDefaultValues();
            this.OutputLineFILTER_12.ID = 1;
    		this.OutputLineFILTER_13.SetDefaultValues();
            this.OutputLineFILTER_13.ID = 1;
    		this.OutputLineFILTER_14.SetDefaultValues();
            this.OutputLineFILTER_14.ID = 1;
    		this.OutputLineFILTER_15.SetDefaultValues();
            this.OutputLineFILTER_15.ID = 1;
    		this.OutputLineFILTER_16.SetDefaultValues();
            this.OutputLineFILTER_16.ID = 1;
    		this.OutputLineFILTER_17.SetDefaultValues();
            this.OutputLineFILTER_17.ID = 1;
    		this.OutputLineFILTER_18.SetDefaultValues();
            this.OutputLineFILTER_18.ID = 1;
    		this.OutputLineFILTER_19.SetDefaultValues();
            this.OutputLineFILTER_19.ID = 1;
    		this.OutputLineFILTER_20.SetDefaultValues();
            this.OutputLineFILTER_20.ID = 1;
    		this.OutputLineFILTER_21.SetDefaultValues();
            this.OutputLineFILTER_21.ID = 1;
    		this.OutputLineFILTER_22.SetDefaultValues();
            this.OutputLineFILTER_22.ID = 1;
    		this.OutputLineFILTER_23.SetDefaultValues();
            this.OutputLineFILTER_23.ID = 1;
    		this.OutputLineFILTER_24.SetDefaultValues();
            this.OutputLineFILTER_24.ID = 1;
    		this.OutputLineFILTER_25.SetDefaultValues();
            this.OutputLineFILTER_25.ID = 1;
    		this.OutputLineFILTER_26.SetDefaultValues();
            this.OutputLineFILTER_26.ID = 1;
    		this.OutputLineFILTER_27.SetDefaultValues();
            this.OutputLineFILTER_27.ID = 1;
    		this.OutputLineFILTER_28.SetDefaultValues();
            this.OutputLineFILTER_28.ID = 1;
    		this.OutputLineFILTER_29.SetDefaultValues();
            this.OutputLineFILTER_29.ID = 1;
    		this.OutputLineFILTER_30.SetDefaultValues();
            this.OutputLineFILTER_30.ID = 1;
    		this.OutputLineFILTER_31.SetDefaultValues();
            this.OutputLineFILTER_31.ID = 1;
    		this.OutputLineFILTER_32.SetDefaultValues();
            // After FILTER_32 the same reset-then-ID-1 pattern continues through all 32 GRAPHICEQ
            // children.
            this.OutputLineFILTER_32.ID = 1;
    		this.OutputLineGRAPHICEQ_1.SetDefaultValues();
            this.OutputLineGRAPHICEQ_1.ID = 1;
    		this.OutputLineGRAPHICEQ_2.SetDefaultValues();
            this.OutputLineGRAPHICEQ_2.ID = 1;
    		this.OutputLineGRAPHICEQ_3.SetDefaultValues();
            this.OutputLineGRAPHICEQ_3.ID = 1;
    		this.OutputLineGRAPHICEQ_4.SetDefaultValues();
            this.OutputLineGRAPHICEQ_4.ID = 1;
    		this.OutputLineGRAPHICEQ_5.SetDefaultValues();
            this.OutputLineGRAPHICEQ_5.ID = 1;
    		this.OutputLineGRAPHICEQ_6.SetDefaultValues();
            this.OutputLineGRAPHICEQ_6.ID = 1;
    		this.OutputLineGRAPHICEQ_7.SetDefaultValues();
            this.OutputLineGRAPHICEQ_7.ID = 1;
    		this.OutputLineGRAPHICEQ_8.SetDefaultValues();
            this.OutputLineGRAPHICEQ_8.ID = 1;
    		this.OutputLineGRAPHICEQ_9.SetDefaultValues();
            this.OutputLineGRAPHICEQ_9.ID = 1;
    		this.OutputLineGRAPHICEQ_10.SetDefaultValues();
            this.OutputLineGRAPHICEQ_10.ID = 1;
    		this.OutputLineGRAPHICEQ_11.SetDefaultValues();
            this.OutputLineGRAPHICEQ_11.ID = 1;
    		this.OutputLineGRAPHICEQ_12.SetDefaultValues();
            this.OutputLineGRAPHICEQ_12.ID = 1;
    		this.OutputLineGRAPHICEQ_13.SetDefaultValues();
            this.OutputLineGRAPHICEQ_13.ID = 1;
    		this.OutputLineGRAPHICEQ_14.SetDefaultValues();
            this.OutputLineGRAPHICEQ_14.ID = 1;
    		this.OutputLineGRAPHICEQ_15.SetDefaultValues();
            this.OutputLineGRAPHICEQ_15.ID = 1;
    		this.OutputLineGRAPHICEQ_16.SetDefaultValues();
            this.OutputLineGRAPHICEQ_16.ID = 1;
    		this.OutputLineGRAPHICEQ_17.SetDefaultValues();
            this.OutputLineGRAPHICEQ_17.ID = 1;
    		this.OutputLineGRAPHICEQ_18.SetDefaultValues();
            this.OutputLineGRAPHICEQ_18.ID = 1;
    		this.OutputLineGRAPHICEQ_19.SetDefaultValues();
            this.OutputLineGRAPHICEQ_19.ID = 1;
    		this.OutputLineGRAPHICEQ_20.SetDefaultValues();
            this.OutputLineGRAPHICEQ_20.ID = 1;
    		this.OutputLineGRAPHICEQ_21.SetDefaultValues();
            this.OutputLineGRAPHICEQ_21.ID = 1;
    		this.OutputLineGRAPHICEQ_22.SetDefaultValues();
            this.OutputLineGRAPHICEQ_22.ID = 1;
    		this.OutputLineGRAPHICEQ_23.SetDefaultValues();
            this.OutputLineGRAPHICEQ_23.ID = 1;
    		this.OutputLineGRAPHICEQ_24.SetDefaultValues();
            this.OutputLineGRAPHICEQ_24.ID = 1;
    		this.OutputLineGRAPHICEQ_25.SetDefaultValues();
            this.OutputLineGRAPHICEQ_25.ID = 1;
    		this.OutputLineGRAPHICEQ_26.SetDefaultValues();
            this.OutputLineGRAPHICEQ_26.ID = 1;
    		this.OutputLineGRAPHICEQ_27.SetDefaultValues();
            this.OutputLineGRAPHICEQ_27.ID = 1;
    		this.OutputLineGRAPHICEQ_28.SetDefaultValues();
            this.OutputLineGRAPHICEQ_28.ID = 1;
    		this.OutputLineGRAPHICEQ_29.SetDefaultValues();
            this.OutputLineGRAPHICEQ_29.ID = 1;
    		this.OutputLineGRAPHICEQ_30.SetDefaultValues();
            this.OutputLineGRAPHICEQ_30.ID = 1;
    		this.OutputLineGRAPHICEQ_31.SetDefaultValues();
            this.OutputLineGRAPHICEQ_31.ID = 1;
    		this.OutputLineGRAPHICEQ_32.SetDefaultValues();
            this.OutputLineGRAPHICEQ_32.ID = 1;
    		// The three single children close the reset in the usual traversal order.
    		this.OutputLineLIMITER.SetDefaultValues();
            this.OutputLineLIMITER.ID = 1;
    		this.OutputLineDELAY.SetDefaultValues();
            this.OutputLineDELAY.ID = 1;
    		this.OutputLineCOMPRESSOR.SetDefaultValues();
            // COMPRESSOR is the last child reset, so a failure in any earlier child's
            // SetDefaultValues leaves it untouched.
            this.OutputLineCOMPRESSOR.ID = 1;
    	}

        /// <summary>
        /// Deep-copies another line into this one. The ID goes through the clamping setter, and
        /// each child property is then replaced with a new instance built by that child type's copy
        /// constructor. Passing this object itself still works, because each copy is built from the
        /// current child before the field is reassigned.
        /// </summary>
        public void SetValues(COutputLine outputline)
        {
            // The ID goes through the setter, so the copied value is clamped and PropertyChanged
            // is raised for any subscriber already attached.
            ID = outputline.ID;
    		// The children are rebuilt rather than shared, so the two lines end up with separate
    		// child instances. Later changes to one line do not show up in the other.
    		OutputLineLEVEL = new COutputLineLEVEL(outputline.OutputLineLEVEL);
    		OutputLineNOM = new COutputLineNOM(outputline.OutputLineNOM);
    		OutputLineFILTER_1 = new COutputLineFILTER_1(outputline.OutputLineFILTER_1);
    		OutputLineFILTER_2 = new COutputLineFILTER_2(outputline.OutputLineFILTER_2);
    		OutputLineFILTER_3 = new COutputLineFILTER_3(outputline.OutputLineFILTER_3);
    		OutputLineFILTER_4 = new COutputLineFILTER_4(outputline.OutputLineFILTER_4);
    		OutputLineFILTER_5 = new COutputLineFILTER_5(outputline.OutputLineFILTER_5);
    		OutputLineFILTER_6 = new COutputLineFILTER_6(outputline.OutputLineFILTER_6);
    		OutputLineFILTER_7 = new COutputLineFILTER_7(outputline.OutputLineFILTER_7);
    		OutputLineFILTER_8 = new COutputLineFILTER_8(outputline.OutputLineFILTER_8);
    		OutputLineFILTER_9 = new COutputLineFILTER_9(outputline.OutputLineFILTER_9);
    		OutputLineFILTER_10 = new COutputLineFILTER_10(outputline.OutputLineFILTER_10);
    		OutputLineFILTER_11 = new COutputLineFILTER_11(outputline.OutputLineFILTER_11);
    		OutputLineFILTER_12 = new COutputLineFILTER_12(outputline.OutputLineFILTER_12);
    		OutputLineFILTER_13 = new COutputLineFILTER_13(outputline.OutputLineFILTER_13);
    		OutputLineFILTER_14 = new COutputLineFILTER_14(outputline.OutputLineFILTER_14);
    		OutputLineFILTER_15 = new COutputLineFILTER_15(outputline.OutputLineFILTER_15);
    		OutputLineFILTER_16 = new COutputLineFILTER_16(outputline.OutputLineFILTER_16);
    		OutputLineFILTER_17 = new COutputLineFILTER_17(outputline.OutputLineFILTER_17);
    		OutputLineFILTER_18 = new COutputLineFILTER_18(outputline.OutputLineFILTER_18);
    		OutputLineFILTER_19 = new COutputLineFILTER_19(outputline.OutputLineFILTER_19);
    		OutputLineFILTER_20 = new COutputLineFILTER_20(outputline.OutputLineFILTER_20);
    		OutputLineFILTER_21 = new COutputLineFILTER_21(outputline.OutputLineFILTER_21);
    		OutputLineFILTER_22 = new COutputLineFILTER_22(outputline.OutputLineFILTER_22);
    		OutputLineFILTER_23 = new COutputLineFILTER_23(outputline.OutputLineFILTER_23);
    		OutputLineFILTER_24 = new COutputLineFILTER_24(outputline.OutputLineFILTER_24);
    		OutputLineFILTER_25 = new COutputLineFILTER_25(outputline.OutputLineFILTER_25);
    		OutputLineFILTER_26 = new COutputLineFILTER_26(outputline.OutputLineFILTER_26);
    		OutputLineFILTER_27 = new COutputLineFILTER_27(outputline.OutputLineFILTER_27);
    		OutputLineFILTER_28 = new COutputLineFILTER_28(outputline.OutputLineFILTER_28);
    		OutputLineFILTER_29 = new COutputLineFILTER_29(outputline.OutputLineFILTER_29);
    		OutputLineFILTER_30 = new COutputLineFILTER_30(outputline.OutputLineFILTER_30);
    		OutputLineFILTER_31 = new COutputLineFILTER_31(outputline.OutputLineFILTER_31);
    		// FILTER_32 is the last filter copy. The GRAPHICEQ copies that follow keep the same
    		// order as every other traversal.
    		OutputLineFILTER_32 = new COutputLineFILTER_32(outputline.OutputLineFILTER_32);
    		OutputLineGRAPHICEQ_1 = new COutputLineGRAPHICEQ_1(outputline.OutputLineGRAPHICEQ_1);
    		OutputLineGRAPHICEQ_2 = new COutputLineGRAPHICEQ_2(outputline.OutputLineGRAPHICEQ_2);
    		OutputLineGRAPHICEQ_3 = new COutputLineGRAPHICEQ_3(outputline.OutputLineGRAPHICEQ_3);
    		OutputLineGRAPHICEQ_4 = new COutputLineGRAPHICEQ_4(outputline.OutputLineGRAPHICEQ_4);
    		OutputLineGRAPHICEQ_5 = new COutputLineGRAPHICEQ_5(outputline.OutputLineGRAPHICEQ_5);
    		OutputLineGRAPHICEQ_6 = new COutputLineGRAPHICEQ_6(outputline.OutputLineGRAPHICEQ_6);
    		OutputLineGRAPHICEQ_7 = new COutputLineGRAPHICEQ_7(outputline.OutputLineGRAPHICEQ_7);
    		OutputLineGRAPHICEQ_8 = new COutputLineGRAPHICEQ_8(outputline.OutputLineGRAPHICEQ_8);
    		OutputLineGRAPHICEQ_9 = new COutputLineGRAPHICEQ_9(outputline.OutputLineGRAPHICEQ_9);
    		OutputLineGRAPHICEQ_10 = new COutputLineGRAPHICEQ_10(outputline.OutputLineGRAPHICEQ_10);
    		OutputLineGRAPHICEQ_11 = new COutputLineGRAPHICEQ_11(outputline.OutputLineGRAPHICEQ_11);
    		OutputLineGRAPHICEQ_12 = new COutputLineGRAPHICEQ_12(outputline.OutputLineGRAPHICEQ_12);
    		OutputLineGRAPHICEQ_13 = new COutputLineGRAPHICEQ_13(outputline.OutputLineGRAPHICEQ_13);
    		OutputLineGRAPHICEQ_14 = new COutputLineGRAPHICEQ_14(outputline.OutputLineGRAPHICEQ_14);
    		OutputLineGRAPHICEQ_15 = new COutputLineGRAPHICEQ_15(outputline.OutputLineGRAPHICEQ_15);
    		OutputLineGRAPHICEQ_16 = new COutputLineGRAPHICEQ_16(outputline.OutputLineGRAPHICEQ_16);
    		OutputLineGRAPHICEQ_17 = new COutputLineGRAPHICEQ_17(outputline.OutputLineGRAPHICEQ_17);
    		OutputLineGRAPHICEQ_18 = new COutputLineGRAPHICEQ_18(outputline.OutputLineGRAPHICEQ_18);
    		OutputLineGRAPHICEQ_19 = new COutputLineGRAPHICEQ_19(outputline.OutputLineGRAPHICEQ_19);
    		OutputLineGRAPHICEQ_20 = new COutputLineGRAPHICEQ_20(outputline.OutputLineGRAPHICEQ_20);
    		OutputLineGRAPHICEQ_21 = new COutputLineGRAPHICEQ_21(outputline.OutputLineGRAPHICEQ_21);
    		OutputLineGRAPHICEQ_22 = new COutputLineGRAPHICEQ_22(outputline.OutputLineGRAPHICEQ_22);
    		OutputLineGRAPHICEQ_23 = new COutputLineGRAPHICEQ_23(outputline.OutputLineGRAPHICEQ_23);
    		OutputLineGRAPHICEQ_24 = new COutputLineGRAPHICEQ_24(outputline.OutputLineGRAPHICEQ_24);
    		OutputLineGRAPHICEQ_25 = new COutputLineGRAPHICEQ_25(outputline.OutputLineGRAPHICEQ_25);
    		OutputLineGRAPHICEQ_26 = new COutputLineGRAPHICEQ_26(outputline.OutputLineGRAPHICEQ_26);
    		OutputLineGRAPHICEQ_27 = new COutputLineGRAPHICEQ_27(outputline.OutputLineGRAPHICEQ_27);
    		OutputLineGRAPHICEQ_28 = new COutputLineGRAPHICEQ_28(outputline.OutputLineGRAPHICEQ_28);
    		OutputLineGRAPHICEQ_29 = new COutputLineGRAPHICEQ_29(outputline.OutputLineGRAPHICEQ_29);
    		OutputLineGRAPHICEQ_30 = new COutputLineGRAPHICEQ_30(outputline.OutputLineGRAPHICEQ_30);
    		OutputLineGRAPHICEQ_31 = new COutputLineGRAPHICEQ_31(outputline.OutputLineGRAPHICEQ_31);
    		OutputLineGRAPHICEQ_32 = new COutputLineGRAPHICEQ_32(outputline.OutputLineGRAPHICEQ_32);
    		// The three single children are copied last. If any earlier copy constructor throws,
    		// these keep their previous instances.
    		OutputLineLIMITER = new COutputLineLIMITER(outputline.OutputLineLIMITER);
    		OutputLineDELAY = new COutputLineDELAY(outputline.OutputLineDELAY);
    		OutputLineCOMPRESSOR = new COutputLineCOMPRESSOR(outputline.OutputLineCOMPRESSOR);
        }

        /// <summary>
        /// Value equality. It is true only when other is a COutputLine (derived types included,
        /// because it uses 'is'), the raw IDs match, and all 69 children report Equals in traversal
        /// order. The &amp;&amp; chain stops at the first mismatch. A null argument fails the 'is'
        /// test and returns false. A null child on this side throws NullReferenceException once the
        /// chain reaches it.
        /// </summary>
        public override bool Equals(Object other)
        {
            // Check to see if type is same and all properties match
            return (other is COutputLine) &&
                (_OutputLine.ID == ((COutputLine)other)._OutputLine.ID) &&
    			(_OutputLineLEVEL.Equals(((COutputLine)other)._OutputLineLEVEL)) &&
    			(_OutputLineNOM.Equals(((COutputLine)other)._OutputLineNOM)) &&
    			(_OutputLineFILTER_1.Equals(((COutputLine)other)._OutputLineFILTER_1)) &&
    			(_OutputLineFILTER_2.Equals(((COutputLine)other)._OutputLineFILTER_2)) &&
    			(_OutputLineFILTER_3.Equals(((COutputLine)other)._OutputLineFILTER_3)) &&
    			(_OutputLineFILTER_4.Equals(((COutputLine)other)._OutputLineFILTER_4)) &&
    			(_OutputLineFILTER_5.Equals(((COutputLine)other)._OutputLineFILTER_5)) &&
    			(_OutputLineFILTER_6.Equals(((COutputLine)other)._OutputLineFILTER_6)) &&
    			(_OutputLineFILTER_7.Equals(((COutputLine)other)._OutputLineFILTER_7)) &&
    			(_OutputLineFILTER_8.Equals(((COutputLine)other)._OutputLineFILTER_8)) &&
    			(_OutputLineFILTER_9.Equals(((COutputLine)other)._OutputLineFILTER_9)) &&
    			(_OutputLineFILTER_10.Equals(((COutputLine)other)._OutputLineFILTER_10)) &&
    			(_OutputLineFILTER_11.Equals(((COutputLine)other)._OutputLineFILTER_11)) &&
    			(_OutputLineFILTER_12.Equals(((COutputLine)other)._OutputLineFILTER_12)) &&
    			(_OutputLineFILTER_13.Equals(((COutputLine)other)._OutputLineFILTER_13)) &&
    			(_OutputLineFILTER_14.Equals(((COutputLine)other)._OutputLineFILTER_14)) &&
    			(_OutputLineFILTER_15.Equals(((COutputLine)other)._OutputLineFILTER_15)) &&
    			(_OutputLineFILTER_16.Equals(((COutputLine)other)._OutputLineFILTER_16)) &&
    			(_OutputLineFILTER_17.Equals(((COutputLine)other)._OutputLineFILTER_17)) &&
    			(_OutputLineFILTER_18.Equals(((COutputLine)other)._OutputLineFILTER_18)) &&
    			(_OutputLineFILTER_19.Equals(((COutputLine)other)._OutputLineFILTER_19)) &&
    			(_OutputLineFILTER_20.Equals(((COutputLine)other)._OutputLineFILTER_20)) &&
    			(_OutputLineFILTER_21.Equals(((COutputLine)other)._OutputLineFILTER_21)) &&
    			(_OutputLineFILTER_22.Equals(((COutputLine)other)._OutputLineFILTER_22)) &&
    			(_OutputLineFILTER_23.Equals(((COutputLine)other)._OutputLineFILTER_23)) &&
    			(_OutputLineFILTER_24.Equals(((COutputLine)other)._OutputLineFILTER_24)) &&
    			(_OutputLineFILTER_25.Equals(((COutputLine)other)._OutputLineFILTER_25)) &&
    			(_OutputLineFILTER_26.Equals(((COutputLine)other)._OutputLineFILTER_26)) &&
    			(_OutputLineFILTER_27.Equals(((COutputLine)other)._OutputLineFILTER_27)) &&
    			(_OutputLineFILTER_28.Equals(((COutputLine)other)._OutputLineFILTER_28)) &&
    			(_OutputLineFILTER_29.Equals(((COutputLine)other)._OutputLineFILTER_29)) &&
    			(_OutputLineFILTER_30.Equals(((COutputLine)other)._OutputLineFILTER_30)) &&
    			(_OutputLineFILTER_31.Equals(((COutputLine)other)._OutputLineFILTER_31)) &&
    			(_OutputLineFILTER_32.Equals(((COutputLine)other)._OutputLineFILTER_32)) &&
    			(_OutputLineGRAPHICEQ_1.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_1)) &&
    			(_OutputLineGRAPHICEQ_2.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_2)) &&
    			(_OutputLineGRAPHICEQ_3.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_3)) &&
    			(_OutputLineGRAPHICEQ_4.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_4)) &&
    			(_OutputLineGRAPHICEQ_5.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_5)) &&
    			(_OutputLineGRAPHICEQ_6.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_6)) &&
    			(_OutputLineGRAPHICEQ_7.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_7)) &&
    			(_OutputLineGRAPHICEQ_8.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_8)) &&
    			(_OutputLineGRAPHICEQ_9.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_9)) &&
    			(_OutputLineGRAPHICEQ_10.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_10)) &&
    			(_OutputLineGRAPHICEQ_11.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_11)) &&
    			(_OutputLineGRAPHICEQ_12.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_12)) &&
    			(_OutputLineGRAPHICEQ_13.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_13)) &&
    			(_OutputLineGRAPHICEQ_14.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_14)) &&
    			(_OutputLineGRAPHICEQ_15.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_15)) &&
    			(_OutputLineGRAPHICEQ_16.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_16)) &&
    			(_OutputLineGRAPHICEQ_17.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_17)) &&
    			(_OutputLineGRAPHICEQ_18.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_18)) &&
    			(_OutputLineGRAPHICEQ_19.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_19)) &&
    			(_OutputLineGRAPHICEQ_20.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_20)) &&
    			(_OutputLineGRAPHICEQ_21.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_21)) &&
    			(_OutputLineGRAPHICEQ_22.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_22)) &&
    			(_OutputLineGRAPHICEQ_23.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_23)) &&
    			(_OutputLineGRAPHICEQ_24.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_24)) &&
    			(_OutputLineGRAPHICEQ_25.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_25)) &&
    			(_OutputLineGRAPHICEQ_26.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_26)) &&
    			(_OutputLineGRAPHICEQ_27.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_27)) &&
    			(_OutputLineGRAPHICEQ_28.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_28)) &&
    			(_OutputLineGRAPHICEQ_29.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_29)) &&
    			(_OutputLineGRAPHICEQ_30.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_30)) &&
    			(_OutputLineGRAPHICEQ_31.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_31)) &&
    			(_OutputLineGRAPHICEQ_32.Equals(((COutputLine)other)._OutputLineGRAPHICEQ_32)) &&
    			(_OutputLineLIMITER.Equals(((COutputLine)other)._OutputLineLIMITER)) &&
    			(_OutputLineDELAY.Equals(((COutputLine)other)._OutputLineDELAY)) &&
    			(_OutputLineCOMPRESSOR.Equals(((COutputLine)other)._OutputLineCOMPRESSOR));
        }

        /// <summary>
        /// The hash comes from the base Object implementation, so it reflects the instance, not the
        /// ID and children that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            // The result of the base call is returned as is.
            return (base.GetHashCode());
        }

        /// <summary>
        /// Validity covers only this line's own ID, checked by IsValidID; no child is consulted.
        /// Any ID stored through the clamping setter passes.
        /// </summary>
        public virtual bool IsValid()
        {
            // Reads the raw field, so the check applies to what is actually stored.
            return IsValidID(_OutputLine.ID);
        }

        /// <summary>
        /// Serializes the line into one payload: 4 ID bytes followed by the 69 child payloads. Each
        /// child payload comes from the child's own GetPayloadData and is flattened with
        /// C1Packet.PayloadToByteArray. The children are serialized into locals first, so the total
        /// size is known before the buffer is allocated. The method returns false if anything
        /// throws, and the payload then holds only what was done before the failure.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            // Starts as true; only the catch block sets it to false.
            bool success = true;
            // Initialization happens before the try, so the out parameter is assigned on every
            // path, including the exception path. SetPayloadData later accepts only payloads whose
            // header type equals this same OutputLine code.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLine, 2);

            // Any exception below, whether from a child or from a copy that does not fit, is
            // caught and reported as false.
            try
            {
        		// Each child's boolean result is not checked; only an exception stops
        		// serialization.
        		C1Packet.SPayload OutputLineLEVEL_payload;
        		_OutputLineLEVEL.GetPayloadData(out OutputLineLEVEL_payload);
        		C1Packet.SPayload OutputLineNOM_payload;
        		_OutputLineNOM.GetPayloadData(out OutputLineNOM_payload);
        		// The filter payloads are gathered in number order, because that order is their
        		// byte order in the final buffer.
        		C1Packet.SPayload OutputLineFILTER_1_payload;
        		_OutputLineFILTER_1.GetPayloadData(out OutputLineFILTER_1_payload);
        		C1Packet.SPayload OutputLineFILTER_2_payload;
        		_OutputLineFILTER_2.GetPayloadData(out OutputLineFILTER_2_payload);
        		C1Packet.SPayload OutputLineFILTER_3_payload;
        		_OutputLineFILTER_3.GetPayloadData(out OutputLineFILTER_3_payload);
        		C1Packet.SPayload OutputLineFILTER_4_payload;
        		_OutputLineFILTER_4.GetPayloadData(out OutputLineFILTER_4_payload);
        		C1Packet.SPayload OutputLineFILTER_5_payload;
        		_OutputLineFILTER_5.GetPayloadData(out OutputLineFILTER_5_payload);
        		C1Packet.SPayload OutputLineFILTER_6_payload;
        		_OutputLineFILTER_6.GetPayloadData(out OutputLineFILTER_6_payload);
        		C1Packet.SPayload OutputLineFILTER_7_payload;
        		_OutputLineFILTER_7.GetPayloadData(out OutputLineFILTER_7_payload);
        		C1Packet.SPayload OutputLineFILTER_8_payload;
        		_OutputLineFILTER_8.GetPayloadData(out OutputLineFILTER_8_payload);
        		C1Packet.SPayload OutputLineFILTER_9_payload;
        		_OutputLineFILTER_9.GetPayloadData(out OutputLineFILTER_9_payload);
        		C1Packet.SPayload OutputLineFILTER_10_payload;
        		_OutputLineFILTER_10.GetPayloadData(out OutputLineFILTER_10_payload);
        		C1Packet.SPayload OutputLineFILTER_11_payload;
        		_OutputLineFILTER_11.GetPayloadData(out OutputLineFILTER_11_payload);
        		C1Packet.SPayload OutputLineFILTER_12_payload;
        		_OutputLineFILTER_12.GetPayloadData(out OutputLineFILTER_12_payload);
        		C1Packet.SPayload OutputLineFILTER_13_payload;
        		_OutputLineFILTER_13.GetPayloadData(out OutputLineFILTER_13_payload);
        		C1Packet.SPayload OutputLineFILTER_14_payload;
        		_OutputLineFILTER_14.GetPayloadData(out OutputLineFILTER_14_payload);
        		C1Packet.SPayload OutputLineFILTER_15_payload;
        		_OutputLineFILTER_15.GetPayloadData(out OutputLineFILTER_15_payload);
        		C1Packet.SPayload OutputLineFILTER_16_payload;
        		_OutputLineFILTER_16.GetPayloadData(out OutputLineFILTER_16_payload);
        		C1Packet.SPayload OutputLineFILTER_17_payload;
        		_OutputLineFILTER_17.GetPayloadData(out OutputLineFILTER_17_payload);
        		C1Packet.SPayload OutputLineFILTER_18_payload;
        		_OutputLineFILTER_18.GetPayloadData(out OutputLineFILTER_18_payload);
        		C1Packet.SPayload OutputLineFILTER_19_payload;
        		_OutputLineFILTER_19.GetPayloadData(out OutputLineFILTER_19_payload);
        		C1Packet.SPayload OutputLineFILTER_20_payload;
        		_OutputLineFILTER_20.GetPayloadData(out OutputLineFILTER_20_payload);
        		C1Packet.SPayload OutputLineFILTER_21_payload;
        		_OutputLineFILTER_21.GetPayloadData(out OutputLineFILTER_21_payload);
        		C1Packet.SPayload OutputLineFILTER_22_payload;
        		_OutputLineFILTER_22.GetPayloadData(out OutputLineFILTER_22_payload);
        		C1Packet.SPayload OutputLineFILTER_23_payload;
        		_OutputLineFILTER_23.GetPayloadData(out OutputLineFILTER_23_payload);
        		C1Packet.SPayload OutputLineFILTER_24_payload;
        		_OutputLineFILTER_24.GetPayloadData(out OutputLineFILTER_24_payload);
        		C1Packet.SPayload OutputLineFILTER_25_payload;
        		_OutputLineFILTER_25.GetPayloadData(out OutputLineFILTER_25_payload);
        		C1Packet.SPayload OutputLineFILTER_26_payload;
        		_OutputLineFILTER_26.GetPayloadData(out OutputLineFILTER_26_payload);
        		C1Packet.SPayload OutputLineFILTER_27_payload;
        		_OutputLineFILTER_27.GetPayloadData(out OutputLineFILTER_27_payload);
        		C1Packet.SPayload OutputLineFILTER_28_payload;
        		_OutputLineFILTER_28.GetPayloadData(out OutputLineFILTER_28_payload);
        		C1Packet.SPayload OutputLineFILTER_29_payload;
        		_OutputLineFILTER_29.GetPayloadData(out OutputLineFILTER_29_payload);
        		C1Packet.SPayload OutputLineFILTER_30_payload;
        		_OutputLineFILTER_30.GetPayloadData(out OutputLineFILTER_30_payload);
        		C1Packet.SPayload OutputLineFILTER_31_payload;
        		_OutputLineFILTER_31.GetPayloadData(out OutputLineFILTER_31_payload);
        		C1Packet.SPayload OutputLineFILTER_32_payload;
        		_OutputLineFILTER_32.GetPayloadData(out OutputLineFILTER_32_payload);
        		// The GRAPHICEQ payloads come next, numbered 1 to 32, occupying nested positions
        		// 35 to 66.
        		C1Packet.SPayload OutputLineGRAPHICEQ_1_payload;
        		_OutputLineGRAPHICEQ_1.GetPayloadData(out OutputLineGRAPHICEQ_1_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_2_payload;
        		_OutputLineGRAPHICEQ_2.GetPayloadData(out OutputLineGRAPHICEQ_2_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_3_payload;
        		_OutputLineGRAPHICEQ_3.GetPayloadData(out OutputLineGRAPHICEQ_3_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_4_payload;
        		_OutputLineGRAPHICEQ_4.GetPayloadData(out OutputLineGRAPHICEQ_4_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_5_payload;
        		_OutputLineGRAPHICEQ_5.GetPayloadData(out OutputLineGRAPHICEQ_5_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_6_payload;
        		_OutputLineGRAPHICEQ_6.GetPayloadData(out OutputLineGRAPHICEQ_6_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_7_payload;
        		_OutputLineGRAPHICEQ_7.GetPayloadData(out OutputLineGRAPHICEQ_7_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_8_payload;
        		_OutputLineGRAPHICEQ_8.GetPayloadData(out OutputLineGRAPHICEQ_8_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_9_payload;
        		_OutputLineGRAPHICEQ_9.GetPayloadData(out OutputLineGRAPHICEQ_9_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_10_payload;
        		_OutputLineGRAPHICEQ_10.GetPayloadData(out OutputLineGRAPHICEQ_10_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_11_payload;
        		_OutputLineGRAPHICEQ_11.GetPayloadData(out OutputLineGRAPHICEQ_11_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_12_payload;
        		_OutputLineGRAPHICEQ_12.GetPayloadData(out OutputLineGRAPHICEQ_12_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_13_payload;
        		_OutputLineGRAPHICEQ_13.GetPayloadData(out OutputLineGRAPHICEQ_13_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_14_payload;
        		_OutputLineGRAPHICEQ_14.GetPayloadData(out OutputLineGRAPHICEQ_14_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_15_payload;
        		_OutputLineGRAPHICEQ_15.GetPayloadData(out OutputLineGRAPHICEQ_15_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_16_payload;
        		_OutputLineGRAPHICEQ_16.GetPayloadData(out OutputLineGRAPHICEQ_16_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_17_payload;
        		_OutputLineGRAPHICEQ_17.GetPayloadData(out OutputLineGRAPHICEQ_17_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_18_payload;
        		_OutputLineGRAPHICEQ_18.GetPayloadData(out OutputLineGRAPHICEQ_18_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_19_payload;
        		_OutputLineGRAPHICEQ_19.GetPayloadData(out OutputLineGRAPHICEQ_19_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_20_payload;
        		_OutputLineGRAPHICEQ_20.GetPayloadData(out OutputLineGRAPHICEQ_20_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_21_payload;
        		_OutputLineGRAPHICEQ_21.GetPayloadData(out OutputLineGRAPHICEQ_21_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_22_payload;
        		_OutputLineGRAPHICEQ_22.GetPayloadData(out OutputLineGRAPHICEQ_22_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_23_payload;
        		_OutputLineGRAPHICEQ_23.GetPayloadData(out OutputLineGRAPHICEQ_23_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_24_payload;
        		_OutputLineGRAPHICEQ_24.GetPayloadData(out OutputLineGRAPHICEQ_24_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_25_payload;
        		_OutputLineGRAPHICEQ_25.GetPayloadData(out OutputLineGRAPHICEQ_25_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_26_payload;
        		_OutputLineGRAPHICEQ_26.GetPayloadData(out OutputLineGRAPHICEQ_26_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_27_payload;
        		_OutputLineGRAPHICEQ_27.GetPayloadData(out OutputLineGRAPHICEQ_27_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_28_payload;
        		_OutputLineGRAPHICEQ_28.GetPayloadData(out OutputLineGRAPHICEQ_28_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_29_payload;
        		_OutputLineGRAPHICEQ_29.GetPayloadData(out OutputLineGRAPHICEQ_29_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_30_payload;
        		_OutputLineGRAPHICEQ_30.GetPayloadData(out OutputLineGRAPHICEQ_30_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_31_payload;
        		_OutputLineGRAPHICEQ_31.GetPayloadData(out OutputLineGRAPHICEQ_31_payload);
        		C1Packet.SPayload OutputLineGRAPHICEQ_32_payload;
        		_OutputLineGRAPHICEQ_32.GetPayloadData(out OutputLineGRAPHICEQ_32_payload);
        		// LIMITER, DELAY and COMPRESSOR are serialized last, matching the order
        		// SetPayloadData reads them in.
        		C1Packet.SPayload OutputLineLIMITER_payload;
        		_OutputLineLIMITER.GetPayloadData(out OutputLineLIMITER_payload);
        		C1Packet.SPayload OutputLineDELAY_payload;
        		_OutputLineDELAY.GetPayloadData(out OutputLineDELAY_payload);
        		C1Packet.SPayload OutputLineCOMPRESSOR_payload;
        		_OutputLineCOMPRESSOR.GetPayloadData(out OutputLineCOMPRESSOR_payload);

                // Write offset into payload.Payload. It sits at 0 for the ID and then advances by
                // each child's PayloadLength.
                UInt32 index = 0;
                // The total size is 4 bytes for the ID plus every child's reported PayloadLength.
                // Example: if each of the 69 children reported 10, the buffer is 4 + 690 = 694
                // bytes. LEVEL then starts at offset 4, NOM at 14, FILTER_1 at 24 and COMPRESSOR
                // at 684.
                UInt32 payloadBytes = 4 +
        			OutputLineLEVEL_payload.Header.PayloadLength +
        			OutputLineNOM_payload.Header.PayloadLength +
        			OutputLineFILTER_1_payload.Header.PayloadLength +
        			OutputLineFILTER_2_payload.Header.PayloadLength +
        			OutputLineFILTER_3_payload.Header.PayloadLength +
        			OutputLineFILTER_4_payload.Header.PayloadLength +
        			OutputLineFILTER_5_payload.Header.PayloadLength +
        			OutputLineFILTER_6_payload.Header.PayloadLength +
        			OutputLineFILTER_7_payload.Header.PayloadLength +
        			OutputLineFILTER_8_payload.Header.PayloadLength +
        			OutputLineFILTER_9_payload.Header.PayloadLength +
        			OutputLineFILTER_10_payload.Header.PayloadLength +
        			OutputLineFILTER_11_payload.Header.PayloadLength +
        			OutputLineFILTER_12_payload.Header.PayloadLength +
        			OutputLineFILTER_13_payload.Header.PayloadLength +
        			OutputLineFILTER_14_payload.Header.PayloadLength +
        			OutputLineFILTER_15_payload.Header.PayloadLength +
        			OutputLineFILTER_16_payload.Header.PayloadLength +
        			OutputLineFILTER_17_payload.Header.PayloadLength +
        			OutputLineFILTER_18_payload.Header.PayloadLength +
        			OutputLineFILTER_19_payload.Header.PayloadLength +
        			OutputLineFILTER_20_payload.Header.PayloadLength +
        			OutputLineFILTER_21_payload.Header.PayloadLength +
        			OutputLineFILTER_22_payload.Header.PayloadLength +
        			OutputLineFILTER_23_payload.Header.PayloadLength +
        			OutputLineFILTER_24_payload.Header.PayloadLength +
        			OutputLineFILTER_25_payload.Header.PayloadLength +
        			OutputLineFILTER_26_payload.Header.PayloadLength +
        			OutputLineFILTER_27_payload.Header.PayloadLength +
        			OutputLineFILTER_28_payload.Header.PayloadLength +
        			OutputLineFILTER_29_payload.Header.PayloadLength +
        			OutputLineFILTER_30_payload.Header.PayloadLength +
        			OutputLineFILTER_31_payload.Header.PayloadLength +
        			OutputLineFILTER_32_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_1_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_2_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_3_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_4_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_5_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_6_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_7_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_8_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_9_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_10_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_11_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_12_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_13_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_14_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_15_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_16_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_17_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_18_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_19_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_20_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_21_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_22_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_23_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_24_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_25_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_26_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_27_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_28_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_29_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_30_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_31_payload.Header.PayloadLength +
        			OutputLineGRAPHICEQ_32_payload.Header.PayloadLength +
        			OutputLineLIMITER_payload.Header.PayloadLength +
        			OutputLineDELAY_payload.Header.PayloadLength +
        			OutputLineCOMPRESSOR_payload.Header.PayloadLength;

                // The buffer is allocated once at the summed size; nothing below resizes it.
                payload.Payload = new byte[payloadBytes];

                // Convert every property to byte array and append to payload
                BitConverter.GetBytes(_OutputLine.ID).CopyTo(payload.Payload, index);
                // The ID was written at offsets 0 to 3 with BitConverter, which uses the machine's
                // byte order. SetPayloadData reads it back the same way from offset 0.
                index += 4;
        		// Each child's flattened bytes land at the running offset. CopyTo throws if they
        		// do not fit between the offset and the end of the buffer, and the catch turns
        		// that into a false result.
        		C1Packet.PayloadToByteArray(OutputLineLEVEL_payload).CopyTo(payload.Payload, index);
        		// The offset advances by the same PayloadLength figure that was summed to size the
        		// buffer, so the children sit back to back with no gaps.
        		index += OutputLineLEVEL_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineNOM_payload).CopyTo(payload.Payload, index);
        		index += OutputLineNOM_payload.Header.PayloadLength;
        		// From here on each child follows the same copy-then-advance pair, in the fixed
        		// traversal order.
        		C1Packet.PayloadToByteArray(OutputLineFILTER_1_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_1_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_2_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_2_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_3_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_3_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_4_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_4_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_5_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_5_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_6_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_6_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_7_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_7_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_8_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_8_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_9_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_9_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_10_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_10_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_11_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_11_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_12_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_12_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_13_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_13_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_14_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_14_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_15_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_15_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_16_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_16_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_17_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_17_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_18_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_18_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_19_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_19_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_20_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_20_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_21_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_21_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_22_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_22_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_23_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_23_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_24_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_24_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_25_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_25_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_26_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_26_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_27_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_27_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_28_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_28_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_29_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_29_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_30_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_30_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineFILTER_31_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_31_payload.Header.PayloadLength;
        		// FILTER_32 is written here. With the 10-byte example above, it would start at
        		// offset 4 + 33 × 10 = 334.
        		C1Packet.PayloadToByteArray(OutputLineFILTER_32_payload).CopyTo(payload.Payload, index);
        		index += OutputLineFILTER_32_payload.Header.PayloadLength;
        		// The first GRAPHICEQ payload starts right where FILTER_32's bytes end.
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_1_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_1_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_2_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_2_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_3_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_3_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_4_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_4_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_5_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_5_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_6_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_6_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_7_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_7_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_8_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_8_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_9_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_9_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_10_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_10_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_11_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_11_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_12_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_12_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_13_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_13_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_14_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_14_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_15_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_15_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_16_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_16_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_17_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_17_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_18_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_18_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_19_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_19_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_20_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_20_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_21_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_21_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_22_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_22_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_23_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_23_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_24_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_24_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_25_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_25_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_26_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_26_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_27_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_27_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_28_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_28_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_29_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_29_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_30_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_30_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_31_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_31_payload.Header.PayloadLength;
        		// The last GRAPHICEQ payload is written here, just before the three single
        		// children.
        		C1Packet.PayloadToByteArray(OutputLineGRAPHICEQ_32_payload).CopyTo(payload.Payload, index);
        		index += OutputLineGRAPHICEQ_32_payload.Header.PayloadLength;
        		// LIMITER's bytes follow GRAPHICEQ_32's bytes.
        		C1Packet.PayloadToByteArray(OutputLineLIMITER_payload).CopyTo(payload.Payload, index);
        		index += OutputLineLIMITER_payload.Header.PayloadLength;
        		C1Packet.PayloadToByteArray(OutputLineDELAY_payload).CopyTo(payload.Payload, index);
        		index += OutputLineDELAY_payload.Header.PayloadLength;
        		// COMPRESSOR's bytes should end exactly at the buffer's last byte when the summed
        		// lengths match the copied lengths.
        		C1Packet.PayloadToByteArray(OutputLineCOMPRESSOR_payload).CopyTo(payload.Payload, index);
        		// After this step the offset equals the buffer size computed earlier.
        		index += OutputLineCOMPRESSOR_payload.Header.PayloadLength;
                // Called only after every byte is in place, so it sees the complete buffer.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Failure is reported only through the return value; the exception itself is not
                // kept or rethrown.
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Deserializes a payload produced by GetPayloadData, reading the ID and then the 69 child
        /// payloads in the order they were written. With isCopy true the first 4 bytes are skipped,
        /// so this object keeps its current ID, and the same flag is passed to every child.
        /// Children are updated one by one, so an exception midway leaves earlier children changed
        /// and later ones untouched while the method returns false.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;

            // Payloads of any other type are rejected without touching the object.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLine)
            {
                // When isCopy is false, a null Payload array or one shorter than 4 bytes throws at
                // the ID read. A malformed child payload throws further on. Both cases end in the
                // catch below.
                try
                {

                    // Read cursor. ByteArrayToPayload advances it through its ref parameter, so
                    // the child reads must stay in the same order as the writes.
                    UInt32 index = 0;
                    // In copy mode the stored ID bytes are ignored and the receiving line's own ID
                    // stays as it is.
                    if (!isCopy)
                    {
                    // Goes through the ID setter, so a stored value above 0xffffff00 is clamped
                    // and PropertyChanged fires.
                    ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    // The cursor skips the 4 ID bytes in both modes, so the child offsets are the
                    // same whether or not the ID was applied.
                    index += 4;
            		// Each block parses the next nested payload at the cursor and hands it to the
            		// matching child together with isCopy. The child's return value is not
            		// checked, so a child that returns false does not change this method's result.
            		C1Packet.SPayload OutputLineLEVEL_payload;
                    OutputLineLEVEL_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineLEVEL.SetPayloadData(OutputLineLEVEL_payload, isCopy);
            		C1Packet.SPayload OutputLineNOM_payload;
                    OutputLineNOM_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineNOM.SetPayloadData(OutputLineNOM_payload, isCopy);
            		// The filters are read in number order, FILTER_1 first, mirroring
            		// GetPayloadData.
            		C1Packet.SPayload OutputLineFILTER_1_payload;
                    OutputLineFILTER_1_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_1.SetPayloadData(OutputLineFILTER_1_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_2_payload;
                    OutputLineFILTER_2_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_2.SetPayloadData(OutputLineFILTER_2_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_3_payload;
                    OutputLineFILTER_3_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_3.SetPayloadData(OutputLineFILTER_3_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_4_payload;
                    OutputLineFILTER_4_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_4.SetPayloadData(OutputLineFILTER_4_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_5_payload;
                    OutputLineFILTER_5_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_5.SetPayloadData(OutputLineFILTER_5_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_6_payload;
                    OutputLineFILTER_6_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_6.SetPayloadData(OutputLineFILTER_6_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_7_payload;
                    OutputLineFILTER_7_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_7.SetPayloadData(OutputLineFILTER_7_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_8_payload;
                    OutputLineFILTER_8_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_8.SetPayloadData(OutputLineFILTER_8_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_9_payload;
                    OutputLineFILTER_9_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_9.SetPayloadData(OutputLineFILTER_9_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_10_payload;
                    OutputLineFILTER_10_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_10.SetPayloadData(OutputLineFILTER_10_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_11_payload;
                    OutputLineFILTER_11_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_11.SetPayloadData(OutputLineFILTER_11_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_12_payload;
                    OutputLineFILTER_12_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_12.SetPayloadData(OutputLineFILTER_12_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_13_payload;
                    OutputLineFILTER_13_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_13.SetPayloadData(OutputLineFILTER_13_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_14_payload;
                    OutputLineFILTER_14_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_14.SetPayloadData(OutputLineFILTER_14_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_15_payload;
                    OutputLineFILTER_15_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_15.SetPayloadData(OutputLineFILTER_15_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_16_payload;
                    OutputLineFILTER_16_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_16.SetPayloadData(OutputLineFILTER_16_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_17_payload;
                    OutputLineFILTER_17_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_17.SetPayloadData(OutputLineFILTER_17_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_18_payload;
                    OutputLineFILTER_18_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_18.SetPayloadData(OutputLineFILTER_18_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_19_payload;
                    OutputLineFILTER_19_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_19.SetPayloadData(OutputLineFILTER_19_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_20_payload;
                    OutputLineFILTER_20_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_20.SetPayloadData(OutputLineFILTER_20_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_21_payload;
                    OutputLineFILTER_21_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_21.SetPayloadData(OutputLineFILTER_21_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_22_payload;
                    OutputLineFILTER_22_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_22.SetPayloadData(OutputLineFILTER_22_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_23_payload;
                    OutputLineFILTER_23_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_23.SetPayloadData(OutputLineFILTER_23_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_24_payload;
                    OutputLineFILTER_24_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_24.SetPayloadData(OutputLineFILTER_24_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_25_payload;
                    OutputLineFILTER_25_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_25.SetPayloadData(OutputLineFILTER_25_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_26_payload;
                    OutputLineFILTER_26_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_26.SetPayloadData(OutputLineFILTER_26_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_27_payload;
                    OutputLineFILTER_27_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_27.SetPayloadData(OutputLineFILTER_27_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_28_payload;
                    OutputLineFILTER_28_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_28.SetPayloadData(OutputLineFILTER_28_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_29_payload;
                    OutputLineFILTER_29_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_29.SetPayloadData(OutputLineFILTER_29_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_30_payload;
                    OutputLineFILTER_30_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_30.SetPayloadData(OutputLineFILTER_30_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_31_payload;
                    OutputLineFILTER_31_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_31.SetPayloadData(OutputLineFILTER_31_payload, isCopy);
            		C1Packet.SPayload OutputLineFILTER_32_payload;
                    OutputLineFILTER_32_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineFILTER_32.SetPayloadData(OutputLineFILTER_32_payload, isCopy);
            		// The GRAPHICEQ payloads are read next, starting right after FILTER_32's.
            		C1Packet.SPayload OutputLineGRAPHICEQ_1_payload;
                    OutputLineGRAPHICEQ_1_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_1.SetPayloadData(OutputLineGRAPHICEQ_1_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_2_payload;
                    OutputLineGRAPHICEQ_2_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_2.SetPayloadData(OutputLineGRAPHICEQ_2_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_3_payload;
                    OutputLineGRAPHICEQ_3_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_3.SetPayloadData(OutputLineGRAPHICEQ_3_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_4_payload;
                    OutputLineGRAPHICEQ_4_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_4.SetPayloadData(OutputLineGRAPHICEQ_4_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_5_payload;
                    OutputLineGRAPHICEQ_5_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_5.SetPayloadData(OutputLineGRAPHICEQ_5_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_6_payload;
                    OutputLineGRAPHICEQ_6_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_6.SetPayloadData(OutputLineGRAPHICEQ_6_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_7_payload;
                    OutputLineGRAPHICEQ_7_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_7.SetPayloadData(OutputLineGRAPHICEQ_7_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_8_payload;
                    OutputLineGRAPHICEQ_8_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_8.SetPayloadData(OutputLineGRAPHICEQ_8_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_9_payload;
                    OutputLineGRAPHICEQ_9_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_9.SetPayloadData(OutputLineGRAPHICEQ_9_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_10_payload;
                    OutputLineGRAPHICEQ_10_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_10.SetPayloadData(OutputLineGRAPHICEQ_10_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_11_payload;
                    OutputLineGRAPHICEQ_11_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_11.SetPayloadData(OutputLineGRAPHICEQ_11_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_12_payload;
                    OutputLineGRAPHICEQ_12_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_12.SetPayloadData(OutputLineGRAPHICEQ_12_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_13_payload;
                    OutputLineGRAPHICEQ_13_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_13.SetPayloadData(OutputLineGRAPHICEQ_13_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_14_payload;
                    OutputLineGRAPHICEQ_14_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_14.SetPayloadData(OutputLineGRAPHICEQ_14_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_15_payload;
                    OutputLineGRAPHICEQ_15_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_15.SetPayloadData(OutputLineGRAPHICEQ_15_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_16_payload;
                    OutputLineGRAPHICEQ_16_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_16.SetPayloadData(OutputLineGRAPHICEQ_16_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_17_payload;
                    OutputLineGRAPHICEQ_17_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_17.SetPayloadData(OutputLineGRAPHICEQ_17_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_18_payload;
                    OutputLineGRAPHICEQ_18_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_18.SetPayloadData(OutputLineGRAPHICEQ_18_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_19_payload;
                    OutputLineGRAPHICEQ_19_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_19.SetPayloadData(OutputLineGRAPHICEQ_19_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_20_payload;
                    OutputLineGRAPHICEQ_20_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_20.SetPayloadData(OutputLineGRAPHICEQ_20_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_21_payload;
                    OutputLineGRAPHICEQ_21_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_21.SetPayloadData(OutputLineGRAPHICEQ_21_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_22_payload;
                    OutputLineGRAPHICEQ_22_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_22.SetPayloadData(OutputLineGRAPHICEQ_22_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_23_payload;
                    OutputLineGRAPHICEQ_23_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_23.SetPayloadData(OutputLineGRAPHICEQ_23_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_24_payload;
                    OutputLineGRAPHICEQ_24_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_24.SetPayloadData(OutputLineGRAPHICEQ_24_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_25_payload;
                    OutputLineGRAPHICEQ_25_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_25.SetPayloadData(OutputLineGRAPHICEQ_25_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_26_payload;
                    OutputLineGRAPHICEQ_26_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_26.SetPayloadData(OutputLineGRAPHICEQ_26_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_27_payload;
                    OutputLineGRAPHICEQ_27_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_27.SetPayloadData(OutputLineGRAPHICEQ_27_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_28_payload;
                    OutputLineGRAPHICEQ_28_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_28.SetPayloadData(OutputLineGRAPHICEQ_28_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_29_payload;
                    OutputLineGRAPHICEQ_29_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_29.SetPayloadData(OutputLineGRAPHICEQ_29_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_30_payload;
                    OutputLineGRAPHICEQ_30_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_30.SetPayloadData(OutputLineGRAPHICEQ_30_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_31_payload;
                    OutputLineGRAPHICEQ_31_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_31.SetPayloadData(OutputLineGRAPHICEQ_31_payload, isCopy);
            		C1Packet.SPayload OutputLineGRAPHICEQ_32_payload;
                    OutputLineGRAPHICEQ_32_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineGRAPHICEQ_32.SetPayloadData(OutputLineGRAPHICEQ_32_payload, isCopy);
            		// The three single children are read last. A truncated buffer therefore fails
            		// in one of these after all 66 earlier children have already been updated.
            		C1Packet.SPayload OutputLineLIMITER_payload;
                    OutputLineLIMITER_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineLIMITER.SetPayloadData(OutputLineLIMITER_payload, isCopy);
            		C1Packet.SPayload OutputLineDELAY_payload;
                    OutputLineDELAY_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    OutputLineDELAY.SetPayloadData(OutputLineDELAY_payload, isCopy);
            		C1Packet.SPayload OutputLineCOMPRESSOR_payload;
                    OutputLineCOMPRESSOR_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // COMPRESSOR is the final read. Any bytes left beyond the cursor are not
                    // examined.
                    OutputLineCOMPRESSOR.SetPayloadData(OutputLineCOMPRESSOR_payload, isCopy);
                }
                catch
                {
                    // Children updated before the exception keep their new values; nothing is
                    // rolled back.
                    success = false;
                }
            }
            else
            {
                // For the wrong payload type, the method returns false and leaves the ID and every
                // child as they were.
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Builds the EPA configuration text for the whole line. A prefix is made from
        /// Constants.OutputLine_BlockNumber and the current ID. It is offered first to this line's
        /// own two-argument overload and then to each of the 69 children in traversal order. All of
        /// these share the same ref string.
        /// </summary>
        public virtual void GetEPAConfigString(ref String configString)
        {

            // The prefix ends with a comma; for example, ID 5 gives the block number followed by
            // ",5,". It is built once and passed unchanged to every child, so it carries no child
            // index.
            String configBeginning = String.Format("{0},{1},", Constants.OutputLine_BlockNumber, ID);
            // Calls the two-argument overload below, which has an empty body in this class; a
            // derived class can override it to add line-level entries before the children's.
            GetEPAConfigString(configBeginning, ref configString);

        	// configString is passed by ref to each child in turn, so whatever one child does to
        	// it is visible to the next child and to the caller.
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
        	// FILTER_32 is the last filter to contribute; the GRAPHICEQ children follow with the
        	// same prefix.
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
        	// The three single children contribute last, in the same order as the payload.
        	_OutputLineLIMITER.GetEPAConfigString(configBeginning, ref configString);
        	_OutputLineDELAY.GetEPAConfigString(configBeginning, ref configString);
        	_OutputLineCOMPRESSOR.GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Line-level hook for the prefix-based config text. As written here it leaves configString
        /// unchanged.
        /// </summary>
        public virtual void GetEPAConfigString(String configBeginning, ref String configString)
        {
        }
        /// <summary>
        /// Unlike GetEPAConfigString, this replaces configString instead of passing it to children,
        /// and the result has no trailing comma.
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref String configString)
        {
            // Example: with ID 5 the string becomes the block number followed by ",5". Any
            // previous content is discarded.
            configString = String.Format("{0},{1}", Constants.OutputLine_BlockNumber, ID);
		}

        /// <summary>
        /// Routes a macro request to exactly one child chosen by subBlockNumber: 1 is LEVEL, 2 is
        /// NOM, 3 to 34 are FILTER_1 to FILTER_32, 35 to 66 are GRAPHICEQ_1 to GRAPHICEQ_32, 67 is
        /// LIMITER, 68 is DELAY and 69 is COMPRESSOR. Any other number, including 0, leaves
        /// macrostring unchanged.
        /// </summary>
        public virtual void GetEPAMacroString(String prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref String macrostring)
        {
        	// The local macroString differs from the ref parameter macrostring only by letter
        	// case; it is the prefix handed to the child. For example, prefix "P", sub-block 3 and
        	// parameter 7 give "P,3,7,". The original subBlockNumber and parameterNumber are also
        	// passed down unchanged.
        	String macroString = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        	// The case numbers equal each child's position in the payload and in Equals, so adding
        	// or reordering a child means renumbering here as well.
        	switch(subBlockNumber)
        	{
        		// Sub-block 1 is LEVEL, the first child.
        		case 1:
        			_OutputLineLEVEL.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 2:
        			_OutputLineNOM.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		// Sub-block 3 is the first filter; each case subtracts 2 to get the filter number.
        		case 3:
        			_OutputLineFILTER_1.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 4:
        			_OutputLineFILTER_2.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 5:
        			_OutputLineFILTER_3.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 6:
        			_OutputLineFILTER_4.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 7:
        			_OutputLineFILTER_5.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 8:
        			_OutputLineFILTER_6.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 9:
        			_OutputLineFILTER_7.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		// Example: subBlockNumber 10 gives 10 - 2 = 8, so it goes to FILTER_8.
        		case 10:
        			_OutputLineFILTER_8.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 11:
        			_OutputLineFILTER_9.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 12:
        			_OutputLineFILTER_10.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 13:
        			_OutputLineFILTER_11.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 14:
        			_OutputLineFILTER_12.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 15:
        			_OutputLineFILTER_13.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 16:
        			_OutputLineFILTER_14.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 17:
        			_OutputLineFILTER_15.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 18:
        			_OutputLineFILTER_16.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 19:
        			_OutputLineFILTER_17.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 20:
        			_OutputLineFILTER_18.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 21:
        			_OutputLineFILTER_19.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 22:
        			_OutputLineFILTER_20.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 23:
        			_OutputLineFILTER_21.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 24:
        			_OutputLineFILTER_22.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 25:
        			_OutputLineFILTER_23.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 26:
        			_OutputLineFILTER_24.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 27:
        			_OutputLineFILTER_25.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 28:
        			_OutputLineFILTER_26.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 29:
        			_OutputLineFILTER_27.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 30:
        			_OutputLineFILTER_28.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 31:
        			_OutputLineFILTER_29.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 32:
        			_OutputLineFILTER_30.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 33:
        			_OutputLineFILTER_31.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		// Sub-block 34 is FILTER_32, the last filter.
        		case 34:
        			_OutputLineFILTER_32.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		// Sub-block 35 is GRAPHICEQ_1; from here each case subtracts 34 to get the
        		// GRAPHICEQ number.
        		case 35:
        			_OutputLineGRAPHICEQ_1.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 36:
        			_OutputLineGRAPHICEQ_2.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 37:
        			_OutputLineGRAPHICEQ_3.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 38:
        			_OutputLineGRAPHICEQ_4.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 39:
        			_OutputLineGRAPHICEQ_5.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		// Example: subBlockNumber 40 gives 40 - 34 = 6, so it goes to GRAPHICEQ_6.
        		case 40:
        			_OutputLineGRAPHICEQ_6.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 41:
        			_OutputLineGRAPHICEQ_7.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 42:
        			_OutputLineGRAPHICEQ_8.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 43:
        			_OutputLineGRAPHICEQ_9.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 44:
        			_OutputLineGRAPHICEQ_10.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 45:
        			_OutputLineGRAPHICEQ_11.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 46:
        			_OutputLineGRAPHICEQ_12.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 47:
        			_OutputLineGRAPHICEQ_13.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 48:
        			_OutputLineGRAPHICEQ_14.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 49:
        			_OutputLineGRAPHICEQ_15.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 50:
        			_OutputLineGRAPHICEQ_16.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 51:
        			_OutputLineGRAPHICEQ_17.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 52:
        			_OutputLineGRAPHICEQ_18.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 53:
        			_OutputLineGRAPHICEQ_19.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 54:
        			_OutputLineGRAPHICEQ_20.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 55:
        			_OutputLineGRAPHICEQ_21.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 56:
        			_OutputLineGRAPHICEQ_22.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 57:
        			_OutputLineGRAPHICEQ_23.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 58:
        			_OutputLineGRAPHICEQ_24.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 59:
        			_OutputLineGRAPHICEQ_25.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 60:
        			_OutputLineGRAPHICEQ_26.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 61:
        			_OutputLineGRAPHICEQ_27.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 62:
        			_OutputLineGRAPHICEQ_28.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 63:
        			_OutputLineGRAPHICEQ_29.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 64:
        			_OutputLineGRAPHICEQ_30.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		case 65:
        			_OutputLineGRAPHICEQ_31.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		// Sub-block 66 is GRAPHICEQ_32, the last numbered child.
        		case 66:
        			_OutputLineGRAPHICEQ_32.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		// Sub-block 67 is LIMITER.
        		case 67:
        			_OutputLineLIMITER.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		// Sub-block 68 is DELAY.
        		case 68:
        			_OutputLineDELAY.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		// Sub-block 69 is COMPRESSOR, the highest number handled.
        		case 69:
        			_OutputLineCOMPRESSOR.GetEPAMacroString(macroString, subBlockNumber, parameterNumber, ref macrostring);
        			break;
        		// Numbers outside 1 to 69 land here, and macrostring keeps its incoming value.
        		default:
        			break;
            }
        }

        /// <summary>
        /// Reports ID_MaxParameterSize as decimal text; with that property at 0 the string is "0".
        /// </summary>
        public virtual void GetEPAPayloadLength(ref String payloadLength)
        {
            // Taken from the static metadata rather than computed from any payload.
            UInt32 paramSize = ID_MaxParameterSize;
            payloadLength = String.Format("{0}", paramSize);
        }

        /// <summary>
        /// Empty body: payload is left exactly as the caller passed it.
        /// </summary>
        public virtual void GetEPACommandPayload(ref String payload)
        {
        }

        /// <summary>
        /// Empty body: the string is accepted and ignored, and no state changes.
        /// </summary>
        public virtual void SetEPACommandPayload(String payload)
        {
        }

        /// <summary>
        /// Validity rule for an ID: it must lie inside [0, 0xffffff00] and on the step grid of 1
        /// counted from 0, with the maximum always allowed. For an unsigned value with step 1 this
        /// comes down to id &lt;= 0xffffff00, so 0xffffff00 passes and 0xffffff01 fails. The
        /// literals repeat ID_Min, ID_Max and ID_Increment, so any change to those properties must
        /// be mirrored here.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {
            // Starts as valid; each failed check below sets it to false.
            bool valid = true;
            // Range check
            if (id < 0 || id > 0xffffff00)
            {
                // The value is out of range, above 0xffffff00.
                valid = false;
            }
            // Precision check, if not max value
            else if ((id - 0) % 1 != 0 && id != 0xffffff00)
            {
                // The value is off the step grid. The maximum is exempt from this check.
                valid = false;
            }
            // Returns the result of whichever check ran last.
            return valid;
        }

		#region Collection Compares
        /// <summary>
        /// Checks only the LEVEL child against the argument, using that child's Equals; the line's
        /// ID and the other 68 children play no part. A null argument is handled however the
        /// child's Equals handles it.
        /// </summary>
        public bool OutputLineLEVELEquals(COutputLineLEVEL other)
        {
            return (_OutputLineLEVEL.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Same single-child check for NOM, the second child Equals compares.
        /// </summary>
        public bool OutputLineNOMEquals(COutputLineNOM other)
        {
            return (_OutputLineNOM.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_1 alone, the third comparison in the whole-line Equals.
        /// </summary>
        public bool OutputLineFILTER_1Equals(COutputLineFILTER_1 other)
        {
            return (_OutputLineFILTER_1.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_2 alone, with the ID ignored.
        /// </summary>
        public bool OutputLineFILTER_2Equals(COutputLineFILTER_2 other)
        {
            return (_OutputLineFILTER_2.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_3 alone.
        /// </summary>
        public bool OutputLineFILTER_3Equals(COutputLineFILTER_3 other)
        {
            return (_OutputLineFILTER_3.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_4 alone.
        /// </summary>
        public bool OutputLineFILTER_4Equals(COutputLineFILTER_4 other)
        {
            return (_OutputLineFILTER_4.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_5 alone.
        /// </summary>
        public bool OutputLineFILTER_5Equals(COutputLineFILTER_5 other)
        {
            return (_OutputLineFILTER_5.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_6 alone.
        /// </summary>
        public bool OutputLineFILTER_6Equals(COutputLineFILTER_6 other)
        {
            return (_OutputLineFILTER_6.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_7 alone.
        /// </summary>
        public bool OutputLineFILTER_7Equals(COutputLineFILTER_7 other)
        {
            return (_OutputLineFILTER_7.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_8 alone.
        /// </summary>
        public bool OutputLineFILTER_8Equals(COutputLineFILTER_8 other)
        {
            return (_OutputLineFILTER_8.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_9 alone.
        /// </summary>
        public bool OutputLineFILTER_9Equals(COutputLineFILTER_9 other)
        {
            return (_OutputLineFILTER_9.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_10 alone, the twelfth child in traversal order.
        /// </summary>
        public bool OutputLineFILTER_10Equals(COutputLineFILTER_10 other)
        {
            return (_OutputLineFILTER_10.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_11 alone.
        /// </summary>
        public bool OutputLineFILTER_11Equals(COutputLineFILTER_11 other)
        {
            return (_OutputLineFILTER_11.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_12 alone.
        /// </summary>
        public bool OutputLineFILTER_12Equals(COutputLineFILTER_12 other)
        {
            return (_OutputLineFILTER_12.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_13 alone.
        /// </summary>
        public bool OutputLineFILTER_13Equals(COutputLineFILTER_13 other)
        {
            return (_OutputLineFILTER_13.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_14 alone.
        /// </summary>
        public bool OutputLineFILTER_14Equals(COutputLineFILTER_14 other)
        {
            return (_OutputLineFILTER_14.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_15 alone.
        /// </summary>
        public bool OutputLineFILTER_15Equals(COutputLineFILTER_15 other)
        {
            return (_OutputLineFILTER_15.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_16 alone.
        /// </summary>
        public bool OutputLineFILTER_16Equals(COutputLineFILTER_16 other)
        {
            return (_OutputLineFILTER_16.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_17 alone.
        /// </summary>
        public bool OutputLineFILTER_17Equals(COutputLineFILTER_17 other)
        {
            return (_OutputLineFILTER_17.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_18 alone.
        /// </summary>
        public bool OutputLineFILTER_18Equals(COutputLineFILTER_18 other)
        {
            return (_OutputLineFILTER_18.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_19 alone.
        /// </summary>
        public bool OutputLineFILTER_19Equals(COutputLineFILTER_19 other)
        {
            return (_OutputLineFILTER_19.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_20 alone.
        /// </summary>
        public bool OutputLineFILTER_20Equals(COutputLineFILTER_20 other)
        {
            return (_OutputLineFILTER_20.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_21 alone.
        /// </summary>
        public bool OutputLineFILTER_21Equals(COutputLineFILTER_21 other)
        {
            return (_OutputLineFILTER_21.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_22 alone.
        /// </summary>
        public bool OutputLineFILTER_22Equals(COutputLineFILTER_22 other)
        {
            return (_OutputLineFILTER_22.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_23 alone.
        /// </summary>
        public bool OutputLineFILTER_23Equals(COutputLineFILTER_23 other)
        {
            return (_OutputLineFILTER_23.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_24 alone.
        /// </summary>
        public bool OutputLineFILTER_24Equals(COutputLineFILTER_24 other)
        {
            return (_OutputLineFILTER_24.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_25 alone.
        /// </summary>
        public bool OutputLineFILTER_25Equals(COutputLineFILTER_25 other)
        {
            return (_OutputLineFILTER_25.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_26 alone.
        /// </summary>
        public bool OutputLineFILTER_26Equals(COutputLineFILTER_26 other)
        {
            return (_OutputLineFILTER_26.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_27 alone.
        /// </summary>
        public bool OutputLineFILTER_27Equals(COutputLineFILTER_27 other)
        {
            return (_OutputLineFILTER_27.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_28 alone.
        /// </summary>
        public bool OutputLineFILTER_28Equals(COutputLineFILTER_28 other)
        {
            return (_OutputLineFILTER_28.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_29 alone.
        /// </summary>
        public bool OutputLineFILTER_29Equals(COutputLineFILTER_29 other)
        {
            return (_OutputLineFILTER_29.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_30 alone.
        /// </summary>
        public bool OutputLineFILTER_30Equals(COutputLineFILTER_30 other)
        {
            return (_OutputLineFILTER_30.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_31 alone.
        /// </summary>
        public bool OutputLineFILTER_31Equals(COutputLineFILTER_31 other)
        {
            return (_OutputLineFILTER_31.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks FILTER_32 alone, the last filter compare.
        /// </summary>
        public bool OutputLineFILTER_32Equals(COutputLineFILTER_32 other)
        {
            return (_OutputLineFILTER_32.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_1 alone, the thirty-fifth child in traversal order.
        /// </summary>
        public bool OutputLineGRAPHICEQ_1Equals(COutputLineGRAPHICEQ_1 other)
        {
            return (_OutputLineGRAPHICEQ_1.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_2 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_2Equals(COutputLineGRAPHICEQ_2 other)
        {
            return (_OutputLineGRAPHICEQ_2.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_3 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_3Equals(COutputLineGRAPHICEQ_3 other)
        {
            return (_OutputLineGRAPHICEQ_3.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_4 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_4Equals(COutputLineGRAPHICEQ_4 other)
        {
            return (_OutputLineGRAPHICEQ_4.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_5 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_5Equals(COutputLineGRAPHICEQ_5 other)
        {
            return (_OutputLineGRAPHICEQ_5.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_6 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_6Equals(COutputLineGRAPHICEQ_6 other)
        {
            return (_OutputLineGRAPHICEQ_6.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_7 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_7Equals(COutputLineGRAPHICEQ_7 other)
        {
            return (_OutputLineGRAPHICEQ_7.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_8 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_8Equals(COutputLineGRAPHICEQ_8 other)
        {
            return (_OutputLineGRAPHICEQ_8.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_9 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_9Equals(COutputLineGRAPHICEQ_9 other)
        {
            return (_OutputLineGRAPHICEQ_9.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_10 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_10Equals(COutputLineGRAPHICEQ_10 other)
        {
            return (_OutputLineGRAPHICEQ_10.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_11 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_11Equals(COutputLineGRAPHICEQ_11 other)
        {
            return (_OutputLineGRAPHICEQ_11.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_12 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_12Equals(COutputLineGRAPHICEQ_12 other)
        {
            return (_OutputLineGRAPHICEQ_12.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_13 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_13Equals(COutputLineGRAPHICEQ_13 other)
        {
            return (_OutputLineGRAPHICEQ_13.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_14 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_14Equals(COutputLineGRAPHICEQ_14 other)
        {
            return (_OutputLineGRAPHICEQ_14.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_15 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_15Equals(COutputLineGRAPHICEQ_15 other)
        {
            return (_OutputLineGRAPHICEQ_15.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_16 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_16Equals(COutputLineGRAPHICEQ_16 other)
        {
            return (_OutputLineGRAPHICEQ_16.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_17 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_17Equals(COutputLineGRAPHICEQ_17 other)
        {
            return (_OutputLineGRAPHICEQ_17.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_18 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_18Equals(COutputLineGRAPHICEQ_18 other)
        {
            return (_OutputLineGRAPHICEQ_18.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_19 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_19Equals(COutputLineGRAPHICEQ_19 other)
        {
            return (_OutputLineGRAPHICEQ_19.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_20 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_20Equals(COutputLineGRAPHICEQ_20 other)
        {
            return (_OutputLineGRAPHICEQ_20.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_21 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_21Equals(COutputLineGRAPHICEQ_21 other)
        {
            return (_OutputLineGRAPHICEQ_21.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_22 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_22Equals(COutputLineGRAPHICEQ_22 other)
        {
            return (_OutputLineGRAPHICEQ_22.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_23 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_23Equals(COutputLineGRAPHICEQ_23 other)
        {
            return (_OutputLineGRAPHICEQ_23.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_24 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_24Equals(COutputLineGRAPHICEQ_24 other)
        {
            return (_OutputLineGRAPHICEQ_24.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_25 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_25Equals(COutputLineGRAPHICEQ_25 other)
        {
            return (_OutputLineGRAPHICEQ_25.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_26 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_26Equals(COutputLineGRAPHICEQ_26 other)
        {
            return (_OutputLineGRAPHICEQ_26.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_27 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_27Equals(COutputLineGRAPHICEQ_27 other)
        {
            return (_OutputLineGRAPHICEQ_27.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_28 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_28Equals(COutputLineGRAPHICEQ_28 other)
        {
            return (_OutputLineGRAPHICEQ_28.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_29 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_29Equals(COutputLineGRAPHICEQ_29 other)
        {
            return (_OutputLineGRAPHICEQ_29.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_30 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_30Equals(COutputLineGRAPHICEQ_30 other)
        {
            return (_OutputLineGRAPHICEQ_30.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_31 alone.
        /// </summary>
        public bool OutputLineGRAPHICEQ_31Equals(COutputLineGRAPHICEQ_31 other)
        {
            return (_OutputLineGRAPHICEQ_31.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks GRAPHICEQ_32 alone, the last GRAPHICEQ compare.
        /// </summary>
        public bool OutputLineGRAPHICEQ_32Equals(COutputLineGRAPHICEQ_32 other)
        {
            return (_OutputLineGRAPHICEQ_32.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks LIMITER alone, the sixty-seventh child.
        /// </summary>
        public bool OutputLineLIMITEREquals(COutputLineLIMITER other)
        {
            return (_OutputLineLIMITER.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks DELAY alone.
        /// </summary>
        public bool OutputLineDELAYEquals(COutputLineDELAY other)
        {
            return (_OutputLineDELAY.Equals(other));
        }
		#endregion
		#region Collection Compares
        /// <summary>
        /// Checks COMPRESSOR alone, the final child in every traversal.
        /// </summary>
        public bool OutputLineCOMPRESSOREquals(COutputLineCOMPRESSOR other)
        {
            return (_OutputLineCOMPRESSOR.Equals(other));
        }
        #endregion
        #region Event Handlers

        // Event handler for PropertyChanged event
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with this object as the sender. Within this class it is called
        /// only from the ID setter, so listeners hear about ID changes and nothing else.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            // With no subscribers the event field is null and nothing is raised.
            if (PropertyChanged != null)
            {
                // The name given is the property name ("ID" from the setter), which tells
                // data-binding listeners which value to read again.
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
