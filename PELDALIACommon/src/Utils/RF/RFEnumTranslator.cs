/*
 * Converts raw numeric radio parameters to and from the Hierarchy, Bandwidth, GuardInterval,
 * TransmissionMode and FECCodeRate enums by direct casts, scaling, reciprocals or exact matching;
 * guard intervals and code rates that fit no rule become the unnamed enum value -1, or -1.0 on the
 * way back.
 */
using System;

namespace PELDALIA.Common.Utils.RF
{
	public static class RFEnumTranslator
	{
		public static Hierarchy GetHierarchy(int alpha)
		{ return (Hierarchy)alpha; }

		public static int GetHierarchy(Hierarchy hierarchy)
		{ return (int)hierarchy; }

		/// <summary>
		/// Integer division drops the remainder: 8000000 gives 8, while 7500000 truncates to 7.
		/// </summary>
		public static Bandwidth GetBandwidth(int bandwidth)
		{ return (Bandwidth)(bandwidth / 1000000); }

		public static int GetBandwidth(Bandwidth bandwidth)
		{ return (int)bandwidth * 1000000; }

		public static GuardInterval GetGuardInterval(double guard_interval)
		{
			// Takes the reciprocal and keeps it only if it is whole: 0.25 gives 4, while 0.3 gives
			// 3.33… and so -1.
			double ret = 1 / guard_interval;
			return (GuardInterval)(Math.Round(ret) == ret ? (int)ret : -1);
		}

		public static double GetGuardInterval(GuardInterval guard_interval)
		{ return 1.0 / (int)guard_interval; }

		/// <summary>
		/// Divides by 1000 with truncation, so 8000 gives 8; the reverse multiplies back by 1000.
		/// </summary>
		public static TransmissionMode GetTransmissionMode(int transmission_mode)
		{ return (TransmissionMode)(transmission_mode / 1000); }

		public static int GetTransmissionMode(TransmissionMode transmission_mode)
		{ return ((int)transmission_mode) * 1000; }

		public static FECCodeRate GetFECCodeRate(double code_rate)
		{
			// Uses exact double equality, so only values computed the same way, such as 2.0 / 3,
			// match; anything else returns -1.
			if (code_rate == 1.0 / 2) return FECCodeRate.FEC_CR_1_2;
			else if (code_rate == 2.0 / 3) return FECCodeRate.FEC_CR_2_3;
			else if (code_rate == 3.0 / 4) return FECCodeRate.FEC_CR_3_4;
			else if (code_rate == 5.0 / 6) return FECCodeRate.FEC_CR_5_6;
			else if (code_rate == 7.0 / 8) return FECCodeRate.FEC_CR_7_8;
			else return (FECCodeRate)(-1);
		}

		public static double GetFECCodeRate(FECCodeRate code_rate)
		{
			switch (code_rate)
			{
				case FECCodeRate.FEC_CR_1_2: return 1.0 / 2;
				case FECCodeRate.FEC_CR_2_3: return 2.0 / 3;
				case FECCodeRate.FEC_CR_3_4: return 3.0 / 4;
				case FECCodeRate.FEC_CR_5_6: return 5.0 / 6;
				case FECCodeRate.FEC_CR_7_8: return 7.0 / 8;
				default: return -1.0;
			}
		}
	}
}
