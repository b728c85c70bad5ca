
/*
 * Declares, for each named setting, four decimal constants read as a group: an upper limit (Max),
 * a lower limit (Min), a starting value (Default) and a step size (Increment). Nothing here checks
 * or clamps a value, so callers decide whether these limits are enforced. Groups that use a 0.50
 * step, and the FILTER_n groups that use 0.01, have their own ranges and defaults. From EP_EPT to
 * the end, every group uses a 0.01 step and a default of 0.00. Their limits follow a digit
 * pattern, such as -9 to 99 or -999 to 9999.
 */
namespace BrileNo {
	public partial class Constants {
		//LEVEL_GAIN_FINE
		public const decimal LEVEL_GAIN_FINE_Max = 20.00M;
		/// <summary>
		/// The range is -65 to 20 in steps of 0.50, so (20 - (-65)) / 0.5 = 170 steps and 171
		/// selectable values, counting both ends. LEVEL_GAIN below has the same four values, so the
		/// two groups match only while both are edited together.
		/// </summary>
		public const decimal LEVEL_GAIN_FINE_Min = -65.00M;
		/// <summary>
		/// The default lies on the step grid: (0 - (-65)) / 0.5 = 130 whole steps above Min. Any
		/// new default should stay a whole number of increments from Min, or stepping up from Min
		/// will never reach it exactly.
		/// </summary>
		public const decimal LEVEL_GAIN_FINE_Default = 0.00M;
		/// <summary>
		/// Because the type is decimal, 0.50 and 0.01 are stored exactly. A value built as Min + n
		/// * Increment, such as -65 + 0.5 * 3 = -63.5, has no binary rounding drift, which float or
		/// double would add after many steps.
		/// </summary>
		public const decimal LEVEL_GAIN_FINE_Increment = 0.50M;

		//AGC_GAIN
		public const decimal AGC_GAIN_Max = 18.00M;
		/// <summary>
		/// The range starts at 0, so this group has no negative values. The span 0 to 18 gives 36
		/// steps of 0.5 and 37 values.
		/// </summary>
		public const decimal AGC_GAIN_Min = 0.00M;
		/// <summary>
		/// A default of 6.00 is 12 steps above Min. These are const fields, so any other assembly
		/// that uses them copies the value when it is compiled and sees a new limit only after it
		/// is rebuilt.
		/// </summary>
		public const decimal AGC_GAIN_Default = 6.00M;
		public const decimal AGC_GAIN_Increment = 0.50M;

		//AGC_TARGET_LEVEL
		public const decimal AGC_TARGET_LEVEL_Max = 20.00M;
		/// <summary>
		/// The range -30 to 20 is 50 units wide, which gives 100 steps of 0.5. The default 0.00
		/// sits 60 steps above Min, not at the midpoint.
		/// </summary>
		public const decimal AGC_TARGET_LEVEL_Min = -30.00M;
		public const decimal AGC_TARGET_LEVEL_Default = 0.00M;
		public const decimal AGC_TARGET_LEVEL_Increment = 0.50M;

		//AGC_RESPONSE_TIME
		public const decimal AGC_RESPONSE_TIME_Max = 10000.00M;
		/// <summary>
		/// The range 100 to 10000 in steps of 0.50 gives (10000 - 100) / 0.5 = 19800 steps. The
		/// lower limit is 100, not 0, so no value below 100 falls in range.
		/// </summary>
		public const decimal AGC_RESPONSE_TIME_Min = 100.00M;
		/// <summary>
		/// The default 2000 is (2000 - 100) / 0.5 = 3800 steps above Min, well inside the range.
		/// </summary>
		public const decimal AGC_RESPONSE_TIME_Default = 2000.00M;
		public const decimal AGC_RESPONSE_TIME_Increment = 0.50M;

		//AGC_THRESHOLD
		public const decimal AGC_THRESHOLD_Max = 0.00M;
		/// <summary>
		/// The Max of 0.00 keeps the whole range at or below zero. The span -50 to 0 gives 100
		/// steps of 0.5.
		/// </summary>
		public const decimal AGC_THRESHOLD_Min = -50.00M;
		/// <summary>
		/// The default -25.00 is exactly the midpoint: 50 steps from each end.
		/// </summary>
		public const decimal AGC_THRESHOLD_Default = -25.00M;
		public const decimal AGC_THRESHOLD_Increment = 0.50M;

		//FILTER_1_FCY
		public const decimal FILTER_1_FCY_Max = 20000.00M;
		/// <summary>
		/// With a 0.01 step the span 20 to 20000 holds (20000 - 20) / 0.01 = 1,998,000 steps. This
		/// fine grid is why the FILTER_n groups differ from the 0.50 groups around them.
		/// </summary>
		public const decimal FILTER_1_FCY_Min = 20.00M;
		/// <summary>
		/// The default 1000 is (1000 - 20) / 0.01 = 98,000 steps above Min. FILTER_2, FILTER_3 and
		/// FILTER_4 use the same FCY values.
		/// </summary>
		public const decimal FILTER_1_FCY_Default = 1000.00M;
		public const decimal FILTER_1_FCY_Increment = 0.01M;

		//FILTER_1_GAIN
		public const decimal FILTER_1_GAIN_Max = 15.00M;
		/// <summary>
		/// The gain range is symmetric, -15 to 15. At 0.01 that gives 3000 steps, and the default
		/// 0.00 sits at step 1500.
		/// </summary>
		public const decimal FILTER_1_GAIN_Min = -15.00M;
		public const decimal FILTER_1_GAIN_Default = 0.00M;
		public const decimal FILTER_1_GAIN_Increment = 0.01M;

		//FILTER_1_BW
		public const decimal FILTER_1_BW_Max = 5.00M;
		/// <summary>
		/// The bandwidth floor is 0.05, not 0, so a zero bandwidth is outside the range. The span
		/// to 5.00 is 495 steps of 0.01.
		/// </summary>
		public const decimal FILTER_1_BW_Min = 0.05M;
		/// <summary>
		/// A default of 0.33 is (0.33 - 0.05) / 0.01 = 28 steps above Min. FILTER_2, FILTER_3 and
		/// FILTER_4 have the same Min, Max and Increment but default to 3.00. Copying a group from
		/// filter 1 to make another filter therefore changes the default.
		/// </summary>
		public const decimal FILTER_1_BW_Default = 0.33M;
		public const decimal FILTER_1_BW_Increment = 0.01M;

		//FILTER_2_FCY
		public const decimal FILTER_2_FCY_Max = 20000.00M;
		public const decimal FILTER_2_FCY_Min = 20.00M;
		public const decimal FILTER_2_FCY_Default = 1000.00M;
		public const decimal FILTER_2_FCY_Increment = 0.01M;

		//FILTER_2_GAIN
		public const decimal FILTER_2_GAIN_Max = 15.00M;
		public const decimal FILTER_2_GAIN_Min = -15.00M;
		public const decimal FILTER_2_GAIN_Default = 0.00M;
		public const decimal FILTER_2_GAIN_Increment = 0.01M;

		//FILTER_2_BW
		public const decimal FILTER_2_BW_Max = 5.00M;
		public const decimal FILTER_2_BW_Min = 0.05M;
		/// <summary>
		/// A default of 3.00 is (3.00 - 0.05) / 0.01 = 295 steps above Min. FILTER_3_BW and
		/// FILTER_4_BW below repeat it.
		/// </summary>
		public const decimal FILTER_2_BW_Default = 3.00M;
		public const decimal FILTER_2_BW_Increment = 0.01M;

		//FILTER_3_FCY
		public const decimal FILTER_3_FCY_Max = 20000.00M;
		public const decimal FILTER_3_FCY_Min = 20.00M;
		public const decimal FILTER_3_FCY_Default = 1000.00M;
		public const decimal FILTER_3_FCY_Increment = 0.01M;

		//FILTER_3_GAIN
		public const decimal FILTER_3_GAIN_Max = 15.00M;
		public const decimal FILTER_3_GAIN_Min = -15.00M;
		public const decimal FILTER_3_GAIN_Default = 0.00M;
		public const decimal FILTER_3_GAIN_Increment = 0.01M;

		//FILTER_3_BW
		public const decimal FILTER_3_BW_Max = 5.00M;
		public const decimal FILTER_3_BW_Min = 0.05M;
		public const decimal FILTER_3_BW_Default = 3.00M;
		public const decimal FILTER_3_BW_Increment = 0.01M;

		//FILTER_4_FCY
		public const decimal FILTER_4_FCY_Max = 20000.00M;
		public const decimal FILTER_4_FCY_Min = 20.00M;
		public const decimal FILTER_4_FCY_Default = 1000.00M;
		public const decimal FILTER_4_FCY_Increment = 0.01M;

		//FILTER_4_GAIN
		public const decimal FILTER_4_GAIN_Max = 15.00M;
		public const decimal FILTER_4_GAIN_Min = -15.00M;
		public const decimal FILTER_4_GAIN_Default = 0.00M;
		public const decimal FILTER_4_GAIN_Increment = 0.01M;

		//FILTER_4_BW
		public const decimal FILTER_4_BW_Max = 5.00M;
		public const decimal FILTER_4_BW_Min = 0.05M;
		public const decimal FILTER_4_BW_Default = 3.00M;
		public const decimal FILTER_4_BW_Increment = 0.01M;

		//LEVEL_GAIN
		public const decimal LEVEL_GAIN_Max = 20.00M;
		/// <summary>
		/// This group has the same values as LEVEL_GAIN_FINE: -65 to 20 in 0.50 steps, with default
		/// 0.00.
		/// </summary>
		public const decimal LEVEL_GAIN_Min = -65.00M;
		public const decimal LEVEL_GAIN_Default = 0.00M;
		public const decimal LEVEL_GAIN_Increment = 0.50M;

		//GRAPHICEQ_1_GAIN
		public const decimal GRAPHICEQ_1_GAIN_Max = 12.00M;
		/// <summary>
		/// The ten GRAPHICEQ_n groups share one shape. The range ±12 in 0.50 steps gives 48 steps
		/// and 49 values, and the default 0.00 is step 24, the exact middle.
		/// </summary>
		public const decimal GRAPHICEQ_1_GAIN_Min = -12.00M;
		public const decimal GRAPHICEQ_1_GAIN_Default = 0.00M;
		public const decimal GRAPHICEQ_1_GAIN_Increment = 0.50M;

		//GRAPHICEQ_2_GAIN
		public const decimal GRAPHICEQ_2_GAIN_Max = 12.00M;
		public const decimal GRAPHICEQ_2_GAIN_Min = -12.00M;
		public const decimal GRAPHICEQ_2_GAIN_Default = 0.00M;
		public const decimal GRAPHICEQ_2_GAIN_Increment = 0.50M;

		//GRAPHICEQ_3_GAIN
		public const decimal GRAPHICEQ_3_GAIN_Max = 12.00M;
		public const decimal GRAPHICEQ_3_GAIN_Min = -12.00M;
		public const decimal GRAPHICEQ_3_GAIN_Default = 0.00M;
		public const decimal GRAPHICEQ_3_GAIN_Increment = 0.50M;

		//GRAPHICEQ_4_GAIN
		public const decimal GRAPHICEQ_4_GAIN_Max = 12.00M;
		public const decimal GRAPHICEQ_4_GAIN_Min = -12.00M;
		public const decimal GRAPHICEQ_4_GAIN_Default = 0.00M;
		public const decimal GRAPHICEQ_4_GAIN_Increment = 0.50M;

		//GRAPHICEQ_5_GAIN
		public const decimal GRAPHICEQ_5_GAIN_Max = 12.00M;
		public const decimal GRAPHICEQ_5_GAIN_Min = -12.00M;
		public const decimal GRAPHICEQ_5_GAIN_Default = 0.00M;
		public const decimal GRAPHICEQ_5_GAIN_Increment = 0.50M;

		//GRAPHICEQ_6_GAIN
		public const decimal GRAPHICEQ_6_GAIN_Max = 12.00M;
		public const decimal GRAPHICEQ_6_GAIN_Min = -12.00M;
		public const decimal GRAPHICEQ_6_GAIN_Default = 0.00M;
		public const decimal GRAPHICEQ_6_GAIN_Increment = 0.50M;

		//GRAPHICEQ_7_GAIN
		public const decimal GRAPHICEQ_7_GAIN_Max = 12.00M;
		public const decimal GRAPHICEQ_7_GAIN_Min = -12.00M;
		public const decimal GRAPHICEQ_7_GAIN_Default = 0.00M;
		public const decimal GRAPHICEQ_7_GAIN_Increment = 0.50M;

		//GRAPHICEQ_8_GAIN
		public const decimal GRAPHICEQ_8_GAIN_Max = 12.00M;
		public const decimal GRAPHICEQ_8_GAIN_Min = -12.00M;
		public const decimal GRAPHICEQ_8_GAIN_Default = 0.00M;
		public const decimal GRAPHICEQ_8_GAIN_Increment = 0.50M;

		//GRAPHICEQ_9_GAIN
		public const decimal GRAPHICEQ_9_GAIN_Max = 12.00M;
		public const decimal GRAPHICEQ_9_GAIN_Min = -12.00M;
		public const decimal GRAPHICEQ_9_GAIN_Default = 0.00M;
		public const decimal GRAPHICEQ_9_GAIN_Increment = 0.50M;

		//GRAPHICEQ_10_GAIN
		public const decimal GRAPHICEQ_10_GAIN_Max = 12.00M;
		public const decimal GRAPHICEQ_10_GAIN_Min = -12.00M;
		public const decimal GRAPHICEQ_10_GAIN_Default = 0.00M;
		public const decimal GRAPHICEQ_10_GAIN_Increment = 0.50M;

		//LIMITER_THRESHOLD
		public const decimal LIMITER_THRESHOLD_Max = 20.00M;
		/// <summary>
		/// This threshold uses the same -65 to 20 span and 0.50 step as the LEVEL_GAIN groups.
		/// COMPRESSOR_THRESHOLD below stops at -60 instead.
		/// </summary>
		public const decimal LIMITER_THRESHOLD_Min = -65.00M;
		public const decimal LIMITER_THRESHOLD_Default = 0.00M;
		public const decimal LIMITER_THRESHOLD_Increment = 0.50M;

		//DELAY_VALUE
		public const decimal DELAY_VALUE_Max = 250.00M;
		/// <summary>
		/// The range 0 to 250 in 0.50 steps gives 500 steps. The lower limit is 0, so no negative
		/// value is in range.
		/// </summary>
		public const decimal DELAY_VALUE_Min = 0.00M;
		/// <summary>
		/// Default and Min are both 0.00, so the starting value sits at the bottom of the range and
		/// can only be stepped up.
		/// </summary>
		public const decimal DELAY_VALUE_Default = 0.00M;
		public const decimal DELAY_VALUE_Increment = 0.50M;

		//COMPRESSOR_POST_GAIN
		public const decimal COMPRESSOR_POST_GAIN_Max = 20.00M;
		/// <summary>
		/// The range 0 to 20 gives 40 steps of 0.5, and the default equals Min, so the starting
		/// value is the lowest allowed.
		/// </summary>
		public const decimal COMPRESSOR_POST_GAIN_Min = 0.00M;
		public const decimal COMPRESSOR_POST_GAIN_Default = 0.00M;
		public const decimal COMPRESSOR_POST_GAIN_Increment = 0.50M;

		//COMPRESSOR_THRESHOLD
		public const decimal COMPRESSOR_THRESHOLD_Max = 20.00M;
		/// <summary>
		/// The range -60 to 20 is 80 units wide, which gives 160 steps of 0.5. The default 0.00 is
		/// 120 steps above Min.
		/// </summary>
		public const decimal COMPRESSOR_THRESHOLD_Min = -60.00M;
		public const decimal COMPRESSOR_THRESHOLD_Default = 0.00M;
		public const decimal COMPRESSOR_THRESHOLD_Increment = 0.50M;

		//COMPRESSOR_ATTACK
		public const decimal COMPRESSOR_ATTACK_Max = 100.00M;
		public const decimal COMPRESSOR_ATTACK_Min = 0.00M;
		/// <summary>
		/// The default 10.00 is 20 steps of 0.5 above a Min of 0. The full 0 to 100 span is 200
		/// steps.
		/// </summary>
		public const decimal COMPRESSOR_ATTACK_Default = 10.00M;
		public const decimal COMPRESSOR_ATTACK_Increment = 0.50M;

		//COMPRESSOR_RATIO
		public const decimal COMPRESSOR_RATIO_Max = 20.00M;
		/// <summary>
		/// The floor is 1.00, not 0, so no value below 1 is in range. The span to 20.00 is 38 steps
		/// of 0.5.
		/// </summary>
		public const decimal COMPRESSOR_RATIO_Min = 1.00M;
		/// <summary>
		/// Default and Min are both 1.00, so this group also starts at its lowest allowed value.
		/// </summary>
		public const decimal COMPRESSOR_RATIO_Default = 1.00M;
		public const decimal COMPRESSOR_RATIO_Increment = 0.50M;

		//COMPRESSOR_RELEASE
		public const decimal COMPRESSOR_RELEASE_Max = 2000.00M;
		/// <summary>
		/// The range 100 to 2000 in 0.50 steps is 3800 steps. The floor of 100 keeps every value in
		/// range at or above 100.
		/// </summary>
		public const decimal COMPRESSOR_RELEASE_Min = 100.00M;
		/// <summary>
		/// The default 500 is (500 - 100) / 0.5 = 800 steps above Min.
		/// </summary>
		public const decimal COMPRESSOR_RELEASE_Default = 500.00M;
		public const decimal COMPRESSOR_RELEASE_Increment = 0.50M;

		//EP_EPT
		public const decimal EP_EPT_Max = 99.00M;
		/// <summary>
		/// From here to the end, every group has Increment 0.01 and Default 0.00. This group uses
		/// the -9 to 99 pair: both limits are two characters wide when written as whole numbers. At
		/// 0.01 that gives 10,800 steps.
		/// </summary>
		public const decimal EP_EPT_Min = -9.00M;
		public const decimal EP_EPT_Default = 0.00M;
		public const decimal EP_EPT_Increment = 0.01M;

		//EP_EPN
		public const decimal EP_EPN_Max = 9999.00M;
		/// <summary>
		/// This is the -999 to 9999 pair: "-999" and "9999" are each four characters wide. At 0.01
		/// the span gives (9999 + 999) / 0.01 = 1,099,800 steps.
		/// </summary>
		public const decimal EP_EPN_Min = -999.00M;
		public const decimal EP_EPN_Default = 0.00M;
		public const decimal EP_EPN_Increment = 0.01M;

		//EP_BN
		public const decimal EP_BN_Max = 9999.00M;
		public const decimal EP_BN_Min = -999.00M;
		public const decimal EP_BN_Default = 0.00M;
		public const decimal EP_BN_Increment = 0.01M;

		//EP_PN
		public const decimal EP_PN_Max = 99.00M;
		public const decimal EP_PN_Min = -9.00M;
		public const decimal EP_PN_Default = 0.00M;
		public const decimal EP_PN_Increment = 0.01M;

		//EP_PV
		public const decimal EP_PV_Max = 9999999999.00M;
		/// <summary>
		/// This uses the ten-character pair -999999999 to 9999999999. The Max is larger than the
		/// largest 32-bit signed or unsigned integer (2,147,483,647 and 4,294,967,295), so it fits
		/// only in a 64-bit or wider type; decimal holds it exactly.
		/// </summary>
		public const decimal EP_PV_Min = -999999999.00M;
		/// <summary>
		/// The step count here is (9999999999 + 999999999) / 0.01 = 1,099,999,999,800. That is too
		/// large for a 32-bit int, so any loop or index over these steps needs a wider type.
		/// </summary>
		public const decimal EP_PV_Default = 0.00M;
		public const decimal EP_PV_Increment = 0.01M;

		//EP_MSGL
		public const decimal EP_MSGL_Max = 9999.00M;
		/// <summary>
		/// Every *_MSGL group in this block, down to TELNET_MSGL, uses the -999 to 9999 pair with
		/// default 0.00.
		/// </summary>
		public const decimal EP_MSGL_Min = -999.00M;
		public const decimal EP_MSGL_Default = 0.00M;
		public const decimal EP_MSGL_Increment = 0.01M;

		//EPR_EPT
		public const decimal EPR_EPT_Max = 99.00M;
		/// <summary>
		/// The EPR groups repeat the EP groups above exactly: EPT, EPN, BN, PN, PV and MSGL have
		/// the same Min, Max, Default and Increment, so the two sets stay equal only if both are
		/// edited together.
		/// </summary>
		public const decimal EPR_EPT_Min = -9.00M;
		public const decimal EPR_EPT_Default = 0.00M;
		public const decimal EPR_EPT_Increment = 0.01M;

		//EPR_EPN
		public const decimal EPR_EPN_Max = 9999.00M;
		public const decimal EPR_EPN_Min = -999.00M;
		public const decimal EPR_EPN_Default = 0.00M;
		public const decimal EPR_EPN_Increment = 0.01M;

		//EPR_BN
		public const decimal EPR_BN_Max = 9999.00M;
		public const decimal EPR_BN_Min = -999.00M;
		public const decimal EPR_BN_Default = 0.00M;
		public const decimal EPR_BN_Increment = 0.01M;

		//EPR_PN
		public const decimal EPR_PN_Max = 99.00M;
		public const decimal EPR_PN_Min = -9.00M;
		public const decimal EPR_PN_Default = 0.00M;
		public const decimal EPR_PN_Increment = 0.01M;

		//EPR_PV
		public const decimal EPR_PV_Max = 9999999999.00M;
		/// <summary>
		/// This is the same ten-character pair as EP_PV, with the same limit on which integer types
		/// can hold the Max.
		/// </summary>
		public const decimal EPR_PV_Min = -999999999.00M;
		public const decimal EPR_PV_Default = 0.00M;
		public const decimal EPR_PV_Increment = 0.01M;

		//EPR_MSGL
		public const decimal EPR_MSGL_Max = 9999.00M;
		public const decimal EPR_MSGL_Min = -999.00M;
		public const decimal EPR_MSGL_Default = 0.00M;
		public const decimal EPR_MSGL_Increment = 0.01M;

		//EPCF_MSGL
		public const decimal EPCF_MSGL_Max = 9999.00M;
		public const decimal EPCF_MSGL_Min = -999.00M;
		public const decimal EPCF_MSGL_Default = 0.00M;
		public const decimal EPCF_MSGL_Increment = 0.01M;

		//MTX_EPTI
		public const decimal MTX_EPTI_Max = 99.00M;
		/// <summary>
		/// The MTX endpoint pairs follow the EP pattern. EPTI and EPTO use -9 to 99, and EPNI and
		/// EPNO use -999 to 9999.
		/// </summary>
		public const decimal MTX_EPTI_Min = -9.00M;
		public const decimal MTX_EPTI_Default = 0.00M;
		public const decimal MTX_EPTI_Increment = 0.01M;

		//MTX_EPNI
		public const decimal MTX_EPNI_Max = 9999.00M;
		public const decimal MTX_EPNI_Min = -999.00M;
		public const decimal MTX_EPNI_Default = 0.00M;
		public const decimal MTX_EPNI_Increment = 0.01M;

		//MTX_EPTO
		public const decimal MTX_EPTO_Max = 99.00M;
		public const decimal MTX_EPTO_Min = -9.00M;
		public const decimal MTX_EPTO_Default = 0.00M;
		public const decimal MTX_EPTO_Increment = 0.01M;

		//MTX_EPNO
		public const decimal MTX_EPNO_Max = 9999.00M;
		public const decimal MTX_EPNO_Min = -999.00M;
		public const decimal MTX_EPNO_Default = 0.00M;
		public const decimal MTX_EPNO_Increment = 0.01M;

		//MTX_CPAT
		public const decimal MTX_CPAT_Max = 99.00M;
		public const decimal MTX_CPAT_Min = -9.00M;
		public const decimal MTX_CPAT_Default = 0.00M;
		public const decimal MTX_CPAT_Increment = 0.01M;

		//MTX_CPAV
		public const decimal MTX_CPAV_Max = 999999.00M;
		/// <summary>
		/// This uses a six-character pair, -99999 to 999999, which no other group uses except
		/// DISCOVERY_PA. At 0.01 it spans 109,999,800 steps.
		/// </summary>
		public const decimal MTX_CPAV_Min = -99999.00M;
		public const decimal MTX_CPAV_Default = 0.00M;
		public const decimal MTX_CPAV_Increment = 0.01M;

		//MTX_MSGL
		public const decimal MTX_MSGL_Max = 9999.00M;
		public const decimal MTX_MSGL_Min = -999.00M;
		public const decimal MTX_MSGL_Default = 0.00M;
		public const decimal MTX_MSGL_Increment = 0.01M;

		//MTCF_MSGL
		public const decimal MTCF_MSGL_Max = 9999.00M;
		public const decimal MTCF_MSGL_Min = -999.00M;
		public const decimal MTCF_MSGL_Default = 0.00M;
		public const decimal MTCF_MSGL_Increment = 0.01M;

		//MCCF_MSGL
		public const decimal MCCF_MSGL_Max = 9999.00M;
		public const decimal MCCF_MSGL_Min = -999.00M;
		public const decimal MCCF_MSGL_Default = 0.00M;
		public const decimal MCCF_MSGL_Increment = 0.01M;

		//BOX_BXN
		public const decimal BOX_BXN_Max = 9999.00M;
		/// <summary>
		/// Every *_BXN group in this block uses the -999 to 9999 pair, including BOX, UPLOAD,
		/// DNLOAD, LOADSTAT, FACTORYDEFAULT, RESET, VERSION, BCEP, GPIO, GPIOI, DELFILE,
		/// DEFAULTCMD, HEARTBEAT, SHUTDOWN, MFG, LEVELQUERY and TELNET.
		/// </summary>
		public const decimal BOX_BXN_Min = -999.00M;
		public const decimal BOX_BXN_Default = 0.00M;
		public const decimal BOX_BXN_Increment = 0.01M;

		//BOX_BN
		public const decimal BOX_BN_Max = 9999.00M;
		public const decimal BOX_BN_Min = -999.00M;
		public const decimal BOX_BN_Default = 0.00M;
		public const decimal BOX_BN_Increment = 0.01M;

		//BOX_PN
		public const decimal BOX_PN_Max = 99.00M;
		/// <summary>
		/// BOX_PN uses the narrower -9 to 99 pair while BOX_BN uses -999 to 9999, so the two groups
		/// in this set have different widths.
		/// </summary>
		public const decimal BOX_PN_Min = -9.00M;
		public const decimal BOX_PN_Default = 0.00M;
		public const decimal BOX_PN_Increment = 0.01M;

		//BOX_MSGL
		public const decimal BOX_MSGL_Max = 9999.00M;
		public const decimal BOX_MSGL_Min = -999.00M;
		public const decimal BOX_MSGL_Default = 0.00M;
		public const decimal BOX_MSGL_Increment = 0.01M;

		//UPLOAD_BXN
		public const decimal UPLOAD_BXN_Max = 9999.00M;
		public const decimal UPLOAD_BXN_Min = -999.00M;
		public const decimal UPLOAD_BXN_Default = 0.00M;
		public const decimal UPLOAD_BXN_Increment = 0.01M;

		//UPLOAD_FT
		public const decimal UPLOAD_FT_Max = 99.00M;
		/// <summary>
		/// UPLOAD, DNLOAD and LOADSTAT each define the same three groups with the same values: BXN
		/// and MSGL with -999 to 9999, and FT with -9 to 99.
		/// </summary>
		public const decimal UPLOAD_FT_Min = -9.00M;
		public const decimal UPLOAD_FT_Default = 0.00M;
		public const decimal UPLOAD_FT_Increment = 0.01M;

		//UPLOAD_MSGL
		public const decimal UPLOAD_MSGL_Max = 9999.00M;
		public const decimal UPLOAD_MSGL_Min = -999.00M;
		public const decimal UPLOAD_MSGL_Default = 0.00M;
		public const decimal UPLOAD_MSGL_Increment = 0.01M;

		//DNLOAD_BXN
		public const decimal DNLOAD_BXN_Max = 9999.00M;
		public const decimal DNLOAD_BXN_Min = -999.00M;
		public const decimal DNLOAD_BXN_Default = 0.00M;
		public const decimal DNLOAD_BXN_Increment = 0.01M;

		//DNLOAD_FT
		public const decimal DNLOAD_FT_Max = 99.00M;
		public const decimal DNLOAD_FT_Min = -9.00M;
		public const decimal DNLOAD_FT_Default = 0.00M;
		public const decimal DNLOAD_FT_Increment = 0.01M;

		//DNLOAD_MSGL
		public const decimal DNLOAD_MSGL_Max = 9999.00M;
		public const decimal DNLOAD_MSGL_Min = -999.00M;
		public const decimal DNLOAD_MSGL_Default = 0.00M;
		public const decimal DNLOAD_MSGL_Increment = 0.01M;

		//LOADSTAT_BXN
		public const decimal LOADSTAT_BXN_Max = 9999.00M;
		public const decimal LOADSTAT_BXN_Min = -999.00M;
		public const decimal LOADSTAT_BXN_Default = 0.00M;
		public const decimal LOADSTAT_BXN_Increment = 0.01M;

		//LOADSTAT_FT
		public const decimal LOADSTAT_FT_Max = 99.00M;
		public const decimal LOADSTAT_FT_Min = -9.00M;
		public const decimal LOADSTAT_FT_Default = 0.00M;
		public const decimal LOADSTAT_FT_Increment = 0.01M;

		//LOADSTAT_MSGL
		public const decimal LOADSTAT_MSGL_Max = 9999.00M;
		public const decimal LOADSTAT_MSGL_Min = -999.00M;
		public const decimal LOADSTAT_MSGL_Default = 0.00M;
		public const decimal LOADSTAT_MSGL_Increment = 0.01M;

		//FACTORYDEFAULT_BXN
		public const decimal FACTORYDEFAULT_BXN_Max = 9999.00M;
		public const decimal FACTORYDEFAULT_BXN_Min = -999.00M;
		public const decimal FACTORYDEFAULT_BXN_Default = 0.00M;
		public const decimal FACTORYDEFAULT_BXN_Increment = 0.01M;

		//FACTORYDEFAULT_MSGL
		public const decimal FACTORYDEFAULT_MSGL_Max = 9999.00M;
		public const decimal FACTORYDEFAULT_MSGL_Min = -999.00M;
		public const decimal FACTORYDEFAULT_MSGL_Default = 0.00M;
		public const decimal FACTORYDEFAULT_MSGL_Increment = 0.01M;

		//RESET_BXN
		public const decimal RESET_BXN_Max = 9999.00M;
		public const decimal RESET_BXN_Min = -999.00M;
		public const decimal RESET_BXN_Default = 0.00M;
		public const decimal RESET_BXN_Increment = 0.01M;

		//RESET_MSGL
		public const decimal RESET_MSGL_Max = 9999.00M;
		public const decimal RESET_MSGL_Min = -999.00M;
		public const decimal RESET_MSGL_Default = 0.00M;
		public const decimal RESET_MSGL_Increment = 0.01M;

		//VERSION_BXN
		public const decimal VERSION_BXN_Max = 9999.00M;
		public const decimal VERSION_BXN_Min = -999.00M;
		public const decimal VERSION_BXN_Default = 0.00M;
		public const decimal VERSION_BXN_Increment = 0.01M;

		//VERSION_DT
		public const decimal VERSION_DT_Max = 99.00M;
		/// <summary>
		/// VERSION_DT and VERSION_DTN both use the -9 to 99 pair, unlike the BXN and MSGL groups
		/// beside them.
		/// </summary>
		public const decimal VERSION_DT_Min = -9.00M;
		public const decimal VERSION_DT_Default = 0.00M;
		public const decimal VERSION_DT_Increment = 0.01M;

		//VERSION_DTN
		public const decimal VERSION_DTN_Max = 99.00M;
		public const decimal VERSION_DTN_Min = -9.00M;
		public const decimal VERSION_DTN_Default = 0.00M;
		public const decimal VERSION_DTN_Increment = 0.01M;

		//VERSION_MSGL
		public const decimal VERSION_MSGL_Max = 9999.00M;
		public const decimal VERSION_MSGL_Min = -999.00M;
		public const decimal VERSION_MSGL_Default = 0.00M;
		public const decimal VERSION_MSGL_Increment = 0.01M;

		//GP_EN
		public const decimal GP_EN_Max = 9999.00M;
		public const decimal GP_EN_Min = -999.00M;
		public const decimal GP_EN_Default = 0.00M;
		public const decimal GP_EN_Increment = 0.01M;

		//GP_MSGL
		public const decimal GP_MSGL_Max = 9999.00M;
		public const decimal GP_MSGL_Min = -999.00M;
		public const decimal GP_MSGL_Default = 0.00M;
		public const decimal GP_MSGL_Increment = 0.01M;

		//DISCOVERY_PA
		public const decimal DISCOVERY_PA_Max = 999999.00M;
		/// <summary>
		/// DISCOVERY_PA has the same six-character pair as MTX_CPAV, and DISCOVERY_VDID below has
		/// the ten-character pair used by the PV groups.
		/// </summary>
		public const decimal DISCOVERY_PA_Min = -99999.00M;
		public const decimal DISCOVERY_PA_Default = 0.00M;
		public const decimal DISCOVERY_PA_Increment = 0.01M;

		//DISCOVERY_VDID
		public const decimal DISCOVERY_VDID_Max = 9999999999.00M;
		public const decimal DISCOVERY_VDID_Min = -999999999.00M;
		public const decimal DISCOVERY_VDID_Default = 0.00M;
		public const decimal DISCOVERY_VDID_Increment = 0.01M;

		//DISCOVERY_MSGL
		public const decimal DISCOVERY_MSGL_Max = 9999.00M;
		public const decimal DISCOVERY_MSGL_Min = -999.00M;
		public const decimal DISCOVERY_MSGL_Default = 0.00M;
		public const decimal DISCOVERY_MSGL_Increment = 0.01M;

		//AUTHENTICATION_MSGL
		public const decimal AUTHENTICATION_MSGL_Max = 9999.00M;
		public const decimal AUTHENTICATION_MSGL_Min = -999.00M;
		public const decimal AUTHENTICATION_MSGL_Default = 0.00M;
		public const decimal AUTHENTICATION_MSGL_Increment = 0.01M;

		//INTERNALHANDLERPING_TN
		public const decimal INTERNALHANDLERPING_TN_Max = 99.00M;
		public const decimal INTERNALHANDLERPING_TN_Min = -9.00M;
		public const decimal INTERNALHANDLERPING_TN_Default = 0.00M;
		public const decimal INTERNALHANDLERPING_TN_Increment = 0.01M;

		//INTERNALHANDLERPING_MSGL
		public const decimal INTERNALHANDLERPING_MSGL_Max = 9999.00M;
		public const decimal INTERNALHANDLERPING_MSGL_Min = -999.00M;
		public const decimal INTERNALHANDLERPING_MSGL_Default = 0.00M;
		public const decimal INTERNALHANDLERPING_MSGL_Increment = 0.01M;

		//WAIT_DLY
		public const decimal WAIT_DLY_Max = 99999999.00M;
		/// <summary>
		/// This eight-character pair, -9999999 to 99999999, is used only here. Its Max, 99,999,999,
		/// still fits a 32-bit int, unlike the ten-character Max values.
		/// </summary>
		public const decimal WAIT_DLY_Min = -9999999.00M;
		public const decimal WAIT_DLY_Default = 0.00M;
		public const decimal WAIT_DLY_Increment = 0.01M;

		//WAIT_MSGL
		public const decimal WAIT_MSGL_Max = 9999.00M;
		public const decimal WAIT_MSGL_Min = -999.00M;
		public const decimal WAIT_MSGL_Default = 0.00M;
		public const decimal WAIT_MSGL_Increment = 0.01M;

		//RAMP_EPT
		public const decimal RAMP_EPT_Max = 99.00M;
		/// <summary>
		/// The RAMP groups use -9 to 99 for EPT, -999 to 9999 for EPN, and the ten-character pair
		/// for PVG and PVR. The RAMPINFORMATION groups below repeat these values one for one.
		/// </summary>
		public const decimal RAMP_EPT_Min = -9.00M;
		public const decimal RAMP_EPT_Default = 0.00M;
		public const decimal RAMP_EPT_Increment = 0.01M;

		//RAMP_EPN
		public const decimal RAMP_EPN_Max = 9999.00M;
		public const decimal RAMP_EPN_Min = -999.00M;
		public const decimal RAMP_EPN_Default = 0.00M;
		public const decimal RAMP_EPN_Increment = 0.01M;

		//RAMP_PVG
		public const decimal RAMP_PVG_Max = 9999999999.00M;
		public const decimal RAMP_PVG_Min = -999999999.00M;
		public const decimal RAMP_PVG_Default = 0.00M;
		public const decimal RAMP_PVG_Increment = 0.01M;

		//RAMP_PVR
		public const decimal RAMP_PVR_Max = 9999999999.00M;
		public const decimal RAMP_PVR_Min = -999999999.00M;
		public const decimal RAMP_PVR_Default = 0.00M;
		public const decimal RAMP_PVR_Increment = 0.01M;

		//RAMP_MSGL
		public const decimal RAMP_MSGL_Max = 9999.00M;
		public const decimal RAMP_MSGL_Min = -999.00M;
		public const decimal RAMP_MSGL_Default = 0.00M;
		public const decimal RAMP_MSGL_Increment = 0.01M;

		//RAMPINFORMATION_EPT
		public const decimal RAMPINFORMATION_EPT_Max = 99.00M;
		public const decimal RAMPINFORMATION_EPT_Min = -9.00M;
		public const decimal RAMPINFORMATION_EPT_Default = 0.00M;
		public const decimal RAMPINFORMATION_EPT_Increment = 0.01M;

		//RAMPINFORMATION_EPN
		public const decimal RAMPINFORMATION_EPN_Max = 9999.00M;
		public const decimal RAMPINFORMATION_EPN_Min = -999.00M;
		public const decimal RAMPINFORMATION_EPN_Default = 0.00M;
		public const decimal RAMPINFORMATION_EPN_Increment = 0.01M;

		//RAMPINFORMATION_PVG
		public const decimal RAMPINFORMATION_PVG_Max = 9999999999.00M;
		public const decimal RAMPINFORMATION_PVG_Min = -999999999.00M;
		public const decimal RAMPINFORMATION_PVG_Default = 0.00M;
		public const decimal RAMPINFORMATION_PVG_Increment = 0.01M;

		//RAMPINFORMATION_PVR
		public const decimal RAMPINFORMATION_PVR_Max = 9999999999.00M;
		public const decimal RAMPINFORMATION_PVR_Min = -999999999.00M;
		public const decimal RAMPINFORMATION_PVR_Default = 0.00M;
		public const decimal RAMPINFORMATION_PVR_Increment = 0.01M;

		//RAMPINFORMATION_MSGL
		public const decimal RAMPINFORMATION_MSGL_Max = 9999.00M;
		public const decimal RAMPINFORMATION_MSGL_Min = -999.00M;
		public const decimal RAMPINFORMATION_MSGL_Default = 0.00M;
		public const decimal RAMPINFORMATION_MSGL_Increment = 0.01M;

		//BCEP_BXN
		public const decimal BCEP_BXN_Max = 9999.00M;
		public const decimal BCEP_BXN_Min = -999.00M;
		public const decimal BCEP_BXN_Default = 0.00M;
		public const decimal BCEP_BXN_Increment = 0.01M;

		//BCEP_EPT
		public const decimal BCEP_EPT_Max = 99.00M;
		/// <summary>
		/// BCEP combines patterns already used above: BXN, EPN, BN and MSGL use -999 to 9999, EPT
		/// and PN use -9 to 99, and PV uses the ten-character pair.
		/// </summary>
		public const decimal BCEP_EPT_Min = -9.00M;
		public const decimal BCEP_EPT_Default = 0.00M;
		public const decimal BCEP_EPT_Increment = 0.01M;

		//BCEP_EPN
		public const decimal BCEP_EPN_Max = 9999.00M;
		public const decimal BCEP_EPN_Min = -999.00M;
		public const decimal BCEP_EPN_Default = 0.00M;
		public const decimal BCEP_EPN_Increment = 0.01M;

		//BCEP_BN
		public const decimal BCEP_BN_Max = 9999.00M;
		public const decimal BCEP_BN_Min = -999.00M;
		public const decimal BCEP_BN_Default = 0.00M;
		public const decimal BCEP_BN_Increment = 0.01M;

		//BCEP_PN
		public const decimal BCEP_PN_Max = 99.00M;
		public const decimal BCEP_PN_Min = -9.00M;
		public const decimal BCEP_PN_Default = 0.00M;
		public const decimal BCEP_PN_Increment = 0.01M;

		//BCEP_PV
		public const decimal BCEP_PV_Max = 9999999999.00M;
		public const decimal BCEP_PV_Min = -999999999.00M;
		public const decimal BCEP_PV_Default = 0.00M;
		public const decimal BCEP_PV_Increment = 0.01M;

		//BCEP_MSGL
		public const decimal BCEP_MSGL_Max = 9999.00M;
		public const decimal BCEP_MSGL_Min = -999.00M;
		public const decimal BCEP_MSGL_Default = 0.00M;
		public const decimal BCEP_MSGL_Increment = 0.01M;

		//GPIO_BXN
		public const decimal GPIO_BXN_Max = 9999.00M;
		public const decimal GPIO_BXN_Min = -999.00M;
		public const decimal GPIO_BXN_Default = 0.00M;
		public const decimal GPIO_BXN_Increment = 0.01M;

		//GPIO_OPC
		public const decimal GPIO_OPC_Max = 9.00M;
		/// <summary>
		/// Unlike the other late groups, this range starts at 0, not at a negative value. Its span,
		/// 0 to 9, is 900 steps of 0.01.
		/// </summary>
		public const decimal GPIO_OPC_Min = 0.00M;
		/// <summary>
		/// Default equals Min here, so the starting value is the bottom of the range. GPIO_OPS and
		/// GPIOI_IC below have the same 0 to 9 shape.
		/// </summary>
		public const decimal GPIO_OPC_Default = 0.00M;
		public const decimal GPIO_OPC_Increment = 0.01M;

		//GPIO_OPN
		public const decimal GPIO_OPN_Max = 99.00M;
		public const decimal GPIO_OPN_Min = -9.00M;
		public const decimal GPIO_OPN_Default = 0.00M;
		public const decimal GPIO_OPN_Increment = 0.01M;

		//GPIO_OPS
		public const decimal GPIO_OPS_Max = 9.00M;
		public const decimal GPIO_OPS_Min = 0.00M;
		public const decimal GPIO_OPS_Default = 0.00M;
		public const decimal GPIO_OPS_Increment = 0.01M;

		//GPIO_MSGL
		public const decimal GPIO_MSGL_Max = 9999.00M;
		public const decimal GPIO_MSGL_Min = -999.00M;
		public const decimal GPIO_MSGL_Default = 0.00M;
		public const decimal GPIO_MSGL_Increment = 0.01M;

		//VBOXTABLE_BT
		public const decimal VBOXTABLE_BT_Max = 99.00M;
		/// <summary>
		/// VBOXTABLE_BT uses the -9 to 99 pair, while DID, BL and MSGL in this set use -999 to
		/// 9999.
		/// </summary>
		public const decimal VBOXTABLE_BT_Min = -9.00M;
		public const decimal VBOXTABLE_BT_Default = 0.00M;
		public const decimal VBOXTABLE_BT_Increment = 0.01M;

		//VBOXTABLE_DID
		public const decimal VBOXTABLE_DID_Max = 9999.00M;
		public const decimal VBOXTABLE_DID_Min = -999.00M;
		public const decimal VBOXTABLE_DID_Default = 0.00M;
		public const decimal VBOXTABLE_DID_Increment = 0.01M;

		//VBOXTABLE_BL
		public const decimal VBOXTABLE_BL_Max = 9999.00M;
		public const decimal VBOXTABLE_BL_Min = -999.00M;
		public const decimal VBOXTABLE_BL_Default = 0.00M;
		public const decimal VBOXTABLE_BL_Increment = 0.01M;

		//VBOXTABLE_MSGL
		public const decimal VBOXTABLE_MSGL_Max = 9999.00M;
		public const decimal VBOXTABLE_MSGL_Min = -999.00M;
		public const decimal VBOXTABLE_MSGL_Default = 0.00M;
		public const decimal VBOXTABLE_MSGL_Increment = 0.01M;

		//LEVELQUERY_NLQ
		public const decimal LEVELQUERY_NLQ_Max = 9999.00M;
		public const decimal LEVELQUERY_NLQ_Min = -999.00M;
		public const decimal LEVELQUERY_NLQ_Default = 0.00M;
		public const decimal LEVELQUERY_NLQ_Increment = 0.01M;

		//LEVELQUERY_BXN
		public const decimal LEVELQUERY_BXN_Max = 9999.00M;
		public const decimal LEVELQUERY_BXN_Min = -999.00M;
		public const decimal LEVELQUERY_BXN_Default = 0.00M;
		public const decimal LEVELQUERY_BXN_Increment = 0.01M;

		//LEVELQUERY_EPT
		public const decimal LEVELQUERY_EPT_Max = 99.00M;
		public const decimal LEVELQUERY_EPT_Min = -9.00M;
		public const decimal LEVELQUERY_EPT_Default = 0.00M;
		public const decimal LEVELQUERY_EPT_Increment = 0.01M;

		//LEVELQUERY_EPN
		public const decimal LEVELQUERY_EPN_Max = 9999.00M;
		public const decimal LEVELQUERY_EPN_Min = -999.00M;
		public const decimal LEVELQUERY_EPN_Default = 0.00M;
		public const decimal LEVELQUERY_EPN_Increment = 0.01M;

		//LEVELQUERY_MT
		public const decimal LEVELQUERY_MT_Max = 99.00M;
		/// <summary>
		/// LEVELQUERY_MT uses -9 to 99 and LEVELQUERY_MV uses -999 to 9999. NLQ, BXN, EPN and MSGL
		/// also use -999 to 9999, and EPT uses -9 to 99.
		/// </summary>
		public const decimal LEVELQUERY_MT_Min = -9.00M;
		public const decimal LEVELQUERY_MT_Default = 0.00M;
		public const decimal LEVELQUERY_MT_Increment = 0.01M;

		//LEVELQUERY_MV
		public const decimal LEVELQUERY_MV_Max = 9999.00M;
		public const decimal LEVELQUERY_MV_Min = -999.00M;
		public const decimal LEVELQUERY_MV_Default = 0.00M;
		public const decimal LEVELQUERY_MV_Increment = 0.01M;

		//LEVELQUERY_MSGL
		public const decimal LEVELQUERY_MSGL_Max = 9999.00M;
		public const decimal LEVELQUERY_MSGL_Min = -999.00M;
		public const decimal LEVELQUERY_MSGL_Default = 0.00M;
		public const decimal LEVELQUERY_MSGL_Increment = 0.01M;

		//SHUTDOWN_BXN
		public const decimal SHUTDOWN_BXN_Max = 9999.00M;
		public const decimal SHUTDOWN_BXN_Min = -999.00M;
		public const decimal SHUTDOWN_BXN_Default = 0.00M;
		public const decimal SHUTDOWN_BXN_Increment = 0.01M;

		//SHUTDOWN_MSGL
		public const decimal SHUTDOWN_MSGL_Max = 9999.00M;
		public const decimal SHUTDOWN_MSGL_Min = -999.00M;
		public const decimal SHUTDOWN_MSGL_Default = 0.00M;
		public const decimal SHUTDOWN_MSGL_Increment = 0.01M;

		//MFG_BXN
		public const decimal MFG_BXN_Max = 9999.00M;
		public const decimal MFG_BXN_Min = -999.00M;
		public const decimal MFG_BXN_Default = 0.00M;
		public const decimal MFG_BXN_Increment = 0.01M;

		//MFG_MSGL
		public const decimal MFG_MSGL_Max = 9999.00M;
		public const decimal MFG_MSGL_Min = -999.00M;
		public const decimal MFG_MSGL_Default = 0.00M;
		public const decimal MFG_MSGL_Increment = 0.01M;

		//GPIOATU_MSGL
		public const decimal GPIOATU_MSGL_Max = 9999.00M;
		public const decimal GPIOATU_MSGL_Min = -999.00M;
		public const decimal GPIOATU_MSGL_Default = 0.00M;
		public const decimal GPIOATU_MSGL_Increment = 0.01M;

		//GPIOI_BXN
		public const decimal GPIOI_BXN_Max = 9999.00M;
		public const decimal GPIOI_BXN_Min = -999.00M;
		public const decimal GPIOI_BXN_Default = 0.00M;
		public const decimal GPIOI_BXN_Increment = 0.01M;

		//GPIOI_IC
		public const decimal GPIOI_IC_Max = 9.00M;
		public const decimal GPIOI_IC_Min = 0.00M;
		public const decimal GPIOI_IC_Default = 0.00M;
		public const decimal GPIOI_IC_Increment = 0.01M;

		//GPIOI_MSGL
		public const decimal GPIOI_MSGL_Max = 9999.00M;
		public const decimal GPIOI_MSGL_Min = -999.00M;
		public const decimal GPIOI_MSGL_Default = 0.00M;
		public const decimal GPIOI_MSGL_Increment = 0.01M;

		//BXCF_MSGL
		public const decimal BXCF_MSGL_Max = 9999.00M;
		public const decimal BXCF_MSGL_Min = -999.00M;
		public const decimal BXCF_MSGL_Default = 0.00M;
		public const decimal BXCF_MSGL_Increment = 0.01M;

		//DELFILE_BXN
		public const decimal DELFILE_BXN_Max = 9999.00M;
		public const decimal DELFILE_BXN_Min = -999.00M;
		public const decimal DELFILE_BXN_Default = 0.00M;
		public const decimal DELFILE_BXN_Increment = 0.01M;

		//DELFILE_FT
		public const decimal DELFILE_FT_Max = 99.00M;
		public const decimal DELFILE_FT_Min = -9.00M;
		public const decimal DELFILE_FT_Default = 0.00M;
		public const decimal DELFILE_FT_Increment = 0.01M;

		//DELFILE_MSGL
		public const decimal DELFILE_MSGL_Max = 9999.00M;
		public const decimal DELFILE_MSGL_Min = -999.00M;
		public const decimal DELFILE_MSGL_Default = 0.00M;
		public const decimal DELFILE_MSGL_Increment = 0.01M;

		//FILTER_EPT
		public const decimal FILTER_EPT_Max = 9999.00M;
		/// <summary>
		/// FILTER_EPT uses -999 to 9999 and FILTER_EPN uses -9 to 99. This is the reverse of EP_EPT
		/// and EP_EPN, so the range belongs to each group and cannot be inferred from a shared
		/// suffix.
		/// </summary>
		public const decimal FILTER_EPT_Min = -999.00M;
		public const decimal FILTER_EPT_Default = 0.00M;
		public const decimal FILTER_EPT_Increment = 0.01M;

		//FILTER_EPN
		public const decimal FILTER_EPN_Max = 99.00M;
		public const decimal FILTER_EPN_Min = -9.00M;
		public const decimal FILTER_EPN_Default = 0.00M;
		public const decimal FILTER_EPN_Increment = 0.01M;

		//FILTER_FN
		public const decimal FILTER_FN_Max = 99.00M;
		/// <summary>
		/// FILTER_FN shares the -9 to 99 pair with FILTER_EPN. These FILTER groups have no link to
		/// the FILTER_1 to FILTER_4 groups near the top, which use different ranges and steps.
		/// </summary>
		public const decimal FILTER_FN_Min = -9.00M;
		public const decimal FILTER_FN_Default = 0.00M;
		public const decimal FILTER_FN_Increment = 0.01M;

		//FILTER_MSGL
		public const decimal FILTER_MSGL_Max = 9999.00M;
		public const decimal FILTER_MSGL_Min = -999.00M;
		public const decimal FILTER_MSGL_Default = 0.00M;
		public const decimal FILTER_MSGL_Increment = 0.01M;

		//CLRMATRIX_MSGL
		public const decimal CLRMATRIX_MSGL_Max = 9999.00M;
		public const decimal CLRMATRIX_MSGL_Min = -999.00M;
		public const decimal CLRMATRIX_MSGL_Default = 0.00M;
		public const decimal CLRMATRIX_MSGL_Increment = 0.01M;

		//DEFAULTCMD_BXN
		public const decimal DEFAULTCMD_BXN_Max = 9999.00M;
		public const decimal DEFAULTCMD_BXN_Min = -999.00M;
		public const decimal DEFAULTCMD_BXN_Default = 0.00M;
		public const decimal DEFAULTCMD_BXN_Increment = 0.01M;

		//DEFAULTCMD_MSGL
		public const decimal DEFAULTCMD_MSGL_Max = 9999.00M;
		public const decimal DEFAULTCMD_MSGL_Min = -999.00M;
		public const decimal DEFAULTCMD_MSGL_Default = 0.00M;
		public const decimal DEFAULTCMD_MSGL_Increment = 0.01M;

		//HEARTBEAT_BXN
		public const decimal HEARTBEAT_BXN_Max = 9999.00M;
		public const decimal HEARTBEAT_BXN_Min = -999.00M;
		public const decimal HEARTBEAT_BXN_Default = 0.00M;
		public const decimal HEARTBEAT_BXN_Increment = 0.01M;

		//HEARTBEAT_MSGL
		public const decimal HEARTBEAT_MSGL_Max = 9999.00M;
		public const decimal HEARTBEAT_MSGL_Min = -999.00M;
		public const decimal HEARTBEAT_MSGL_Default = 0.00M;
		public const decimal HEARTBEAT_MSGL_Increment = 0.01M;

		//TELNET_BXN
		public const decimal TELNET_BXN_Max = 9999.00M;
		public const decimal TELNET_BXN_Min = -999.00M;
		public const decimal TELNET_BXN_Default = 0.00M;
		public const decimal TELNET_BXN_Increment = 0.01M;

		//TELNET_PN
		public const decimal TELNET_PN_Max = 9999.00M;
		/// <summary>
		/// TELNET_PN and TELNET_PV both use -999 to 9999. By contrast, BCEP_PN uses -9 to 99 and
		/// BCEP_PV uses the ten-character pair, so the same suffix can carry different limits.
		/// </summary>
		public const decimal TELNET_PN_Min = -999.00M;
		public const decimal TELNET_PN_Default = 0.00M;
		public const decimal TELNET_PN_Increment = 0.01M;

		//TELNET_PV
		public const decimal TELNET_PV_Max = 9999.00M;
		public const decimal TELNET_PV_Min = -999.00M;
		public const decimal TELNET_PV_Default = 0.00M;
		public const decimal TELNET_PV_Increment = 0.01M;

		//TELNET_MSGL
		public const decimal TELNET_MSGL_Max = 9999.00M;
		/// <summary>
		/// The final MSGL group uses the same -999 to 9999 pair, 0.01 step and 0.00 default as
		/// every other MSGL group.
		/// </summary>
		public const decimal TELNET_MSGL_Min = -999.00M;
		public const decimal TELNET_MSGL_Default = 0.00M;
		public const decimal TELNET_MSGL_Increment = 0.01M;
	}
}
