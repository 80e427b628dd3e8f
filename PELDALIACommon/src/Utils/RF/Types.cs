/*
 * Serializable enums for RF transmitter settings. Each member carries a localized description key,
 * resolved either from the shared LResources or from the RF-specific Resources class. Several
 * enums set explicit values that equal the number in the member name, so casting to int yields
 * that figure. Offset and FECCodeRate instead keep default indices counting from 0.
 */
using System;
using PELDALIA.Common.Attributes;
using PELDALIA.Common.Properties;

namespace PELDALIA.Common.Utils.RF
{
	/// <summary>
	/// Odstep danych nadajnikow RTV
	/// </summary>
	[Serializable]
	public enum Offset
	{
		[LocalizedDescription("Offset_No", typeof(LResources))]
		No,
		[LocalizedDescription("Offset_Plus", typeof(LResources))]
		Plus,
		[LocalizedDescription("Offset_Minus", typeof(LResources))]
		Minus
	}
	[Serializable]
	public enum Modulation
	{
		/// <summary>
		/// Values equal the constellation point count, so (int)Modulation.QAM_64 is 64.
		/// </summary>
		[LocalizedDescription("RF_Modulation_QPSK", typeof(Resources))]
		QPSK = 4,
		[LocalizedDescription("RF_Modulation_QAM_16", typeof(Resources))]
		QAM_16 = 16,
		[LocalizedDescription("RF_Modulation_QAM_64", typeof(Resources))]
		QAM_64 = 64
	}
	/// <summary>
	/// Members keep indices 0 to 4, so an int cast gives the position rather than the code rate;
	/// for example, FEC_CR_3_4 is 2.
	/// </summary>
	[Serializable]
	public enum FECCodeRate
	{
		[LocalizedDescription("RF_FEC_CR_1_2", typeof(Resources))]
		FEC_CR_1_2,
		[LocalizedDescription("RF_FEC_CR_2_3", typeof(Resources))]
		FEC_CR_2_3,
		[LocalizedDescription("RF_FEC_CR_3_4", typeof(Resources))]
		FEC_CR_3_4,
		[LocalizedDescription("RF_FEC_CR_5_6", typeof(Resources))]
		FEC_CR_5_6,
		[LocalizedDescription("RF_FEC_CR_7_8", typeof(Resources))]
		FEC_CR_7_8
	}
	[Serializable]
	public enum Hierarchy
	{
		/// <summary>
		/// NONE takes 0 implicitly, which keeps it distinct from the explicit values 1, 2 and 4
		/// below.
		/// </summary>
		[LocalizedDescription("General_None", typeof(LResources))]
		NONE,
		[LocalizedDescription("RF_Hierarchy_1", typeof(Resources))]
		ALPHA_1 = 1,
		[LocalizedDescription("RF_Hierarchy_2", typeof(Resources))]
		ALPHA_2 = 2,
		[LocalizedDescription("RF_Hierarchy_4", typeof(Resources))]
		ALPHA_4 = 4
	}
	[Serializable]
	public enum GuardInterval
	{
		/// <summary>
		/// Each value is the denominator of the guard fraction in the name, so INTERVAL_1_8 is 8.
		/// </summary>
		[LocalizedDescription("RF_GuardInterval_1_4", typeof(Resources))]
		INTERVAL_1_4 = 4,
		[LocalizedDescription("RF_GuardInterval_1_8", typeof(Resources))]
		INTERVAL_1_8 = 8,
		[LocalizedDescription("RF_GuardInterval_1_16", typeof(Resources))]
		INTERVAL_1_16 = 16,
		[LocalizedDescription("RF_GuardInterval_1_32", typeof(Resources))]
		INTERVAL_1_32 = 32
	}
	[Serializable]
	public enum TransmissionMode
	{
		[LocalizedDescription("RF_TransmissionMode_MODE_2K", typeof(Resources))]
		MODE_2K = 2,
		[LocalizedDescription("RF_TransmissionMode_MODE_4K", typeof(Resources))]
		MODE_4K = 4,
		[LocalizedDescription("RF_TransmissionMode_MODE_8K", typeof(Resources))]
		MODE_8K = 8
	}
	[Serializable]
	public enum Bandwidth
	{
		/// <summary>
		/// Values are the bandwidth in MHz, so MHz_7 casts to 7.
		/// </summary>
		[LocalizedDescription("RF_Bandwidth_5MHz", typeof(Resources))]
		MHz_5 = 5,
		[LocalizedDescription("RF_Bandwidth_6MHz", typeof(Resources))]
		MHz_6 = 6,
		[LocalizedDescription("RF_Bandwidth_7MHz", typeof(Resources))]
		MHz_7 = 7,
		[LocalizedDescription("RF_Bandwidth_8MHz", typeof(Resources))]
		MHz_8 = 8
	}
	[Serializable]
	public enum Priority
	{
		[LocalizedDescription("General_None", typeof(LResources))]
		None = 0,
		[LocalizedDescription("RF_Priority_HP", typeof(Resources))]
		HP = 1,
		[LocalizedDescription("RF_Priority_LP", typeof(Resources))]
		LP = 2,
	}
}
