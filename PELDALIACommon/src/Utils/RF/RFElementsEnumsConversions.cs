/*
 * Maps integer frequencies to channel numbers by a fixed spacing from channel 0, and holds radio
 * transmission settings from which a bitrate and symbol durations are computed. Each class keeps a
 * static Default and a static preset list. Both have internal setters, and the Presets getter
 * hands out a copy. Equality in both classes compares the technical fields and ignores Name, which
 * only feeds ToString. TransmissionParameters keeps hierarchy off for QPSK through its Modulation
 * and UseHierarchy setters.
 */
using System;

using PELDALIA.Common.Exceptions;

namespace PELDALIA.Common.Utils.RF
{
	[Serializable]
	public class ChannelPlan
	{
		#region Private members
		private string _name;
		private int _bandwidth;
		private int _central_frequency_channel_0;
		private int _first_channel;
		private int _last_channel;
		private static ChannelPlan _default = null;
		private static System.Collections.Generic.List<ChannelPlan> _presets = new System.Collections.Generic.List<ChannelPlan>( );

		#endregion

		#region Public properties/attributes

		public string Name {
			get { return _name; }
			set { _name = value; }
		}

		public int Bandwidth {
			get { return _bandwidth; }
			set { _bandwidth = value; }
		}

		/// <summary>
		/// Converts between the stored integer and the Bandwidth enum through RFEnumTranslator. The
		/// setter leaves the stored value unchanged when the translator returns -1 for the given
		/// value.
		/// </summary>
		public RF.Bandwidth KnownBandwidth {
			get { return RFEnumTranslator.GetBandwidth( _bandwidth ); }
			set
			{
				int tmp = RFEnumTranslator.GetBandwidth( value );
				if( tmp != -1 ) _bandwidth = tmp;
			}
		}

		public int CentralFrequencyChannel0 {
			get { return _central_frequency_channel_0; }
			set { _central_frequency_channel_0 = value; }
		}

		public int FirstChannel {
			get { return _first_channel; }
			set { _first_channel = value; }
		}

		public int LastChannel {
			get { return _last_channel; }
			set { _last_channel = value; }
		}

		public static ChannelPlan Default {
			get { return _default; }
			internal set { _default = value; }
		}

		public static System.Collections.Generic.List<ChannelPlan> Presets {
			// Builds a new list on each call, so adding or removing items on it does not change
			// the stored presets, though the ChannelPlan objects in it are shared.
			get { return new System.Collections.Generic.List<ChannelPlan>( _presets ); }
			internal set { _presets = value; }
		}

		public bool IsWithinChannelRange( int channel )
		{
			return channel >= _first_channel && channel <= _last_channel;
		}

		/// <summary>
		/// Goes through the truncating GetChannel overload, so the fractional channel is cut toward
		/// zero rather than rounded to the nearest channel.
		/// </summary>
		public bool IsFrequencyWithinChannelRange( int frequency )
		{
			return IsWithinChannelRange( GetChannel( frequency ) );
		}

		#endregion

		#region Default constructor
		public ChannelPlan( ) {}
		#endregion

		#region Normal constructor
		public ChannelPlan( string name, int bandwidth, int central_frequency_channel_0, int first_channel, int last_channel )
		{
			this._name = name;
			this._central_frequency_channel_0 = central_frequency_channel_0;
			this._bandwidth = bandwidth;
			this._first_channel = first_channel;
			this._last_channel = last_channel;
		}

		public ChannelPlan( string name, Bandwidth bandwidth, int central_frequency_channel_0, int first_channel, int last_channel )
			: this( name, RFEnumTranslator.GetBandwidth( bandwidth ), central_frequency_channel_0, first_channel, last_channel ) {}
		#endregion

		/// <summary>
		/// Fractional channel index: distance from channel 0's central frequency divided by the
		/// spacing. Example: channel 0 at 100, bandwidth 8, frequency 125 gives 3.125.
		/// </summary>
		public double GetChannelD( int frequency )
		{
			try { return ( ( (double) ( frequency - _central_frequency_channel_0 ) ) / ( (double) _bandwidth ) ); }
			catch { return -1; }
		}

		/// <summary>
		/// Rounds the fractional channel to the nearest integer, with halves away from zero, and
		/// reports how far the frequency lies from that channel's centre. Example: channel 0 at
		/// 100, bandwidth 8: frequency 125 gives channel 3 and offset 1, and 128 gives 3.5, so
		/// channel 4 and offset -4.
		/// </summary>
		public int GetChannel( int frequency, out int frequency_offset )
		{
			try
			{
				int _channel = (int) Math.Round( GetChannelD( frequency ), MidpointRounding.AwayFromZero );
				frequency_offset = frequency - GetCentralFrequency( _channel );
				return _channel;
			}
			catch
			{
				frequency_offset = -1;
				return -1;
			}
		}

		/// <summary>
		/// Truncates toward zero instead of rounding, so with the same plan 128 gives channel 3
		/// here, and 96 (-0.5) gives channel 0.
		/// </summary>
		public int GetChannel( int frequency )
		{
			return (int) GetChannelD( frequency );
		}

		public int GetCentralFrequency( int channel )
		{
			// Example: channel 0 at 100, bandwidth 8, channel 3 gives 100 + 24 = 124.
			return _central_frequency_channel_0 + ( channel * _bandwidth );
		}

		#region Overriding Object methods

		public override string ToString( )
		{
			return _name;
		}

		/// <summary>
		/// Name is not compared, so plans with different names but the same spacing, channel-0
		/// frequency and range are equal.
		/// </summary>
		public override bool Equals( object obj )
		{
			if( obj != null && obj is ChannelPlan )
				return
					this._central_frequency_channel_0 == ( (ChannelPlan) obj )._central_frequency_channel_0 &&
					this._bandwidth == ( (ChannelPlan) obj )._bandwidth &&
					this._first_channel == ( (ChannelPlan) obj )._first_channel &&
					this._last_channel == ( (ChannelPlan) obj )._last_channel;
			else
				return false;
		}

		public override int GetHashCode( )
		{
			return base.GetHashCode( );
		}

		#endregion

	}

	[Serializable]
	public class TransmissionParameters
	{
		#region Private members
		private string _name;
		private Bandwidth _bandwidth;
		private FECCodeRate _coderate_hp;
		private FECCodeRate _coderate_lp;
		private GuardInterval _guard_interval;
		private TransmissionMode _mode;
		private Modulation _modulation;
		private static TransmissionParameters _default = null;
		private static System.Collections.Generic.List<TransmissionParameters> _presets = new System.Collections.Generic.List<TransmissionParameters>( );
		/// <summary>
		/// When true, CodeRateLP takes part in equality. The setters keep it false while the
		/// modulation is QPSK.
		/// </summary>
		private bool _use_hierarchy;

		#endregion

		#region Public properties/attributes

		public string Name {
			get { return _name; }
			set { _name = value; }
		}

		public Bandwidth Bandwidth {
			get { return _bandwidth; }
			set { _bandwidth = value; }
		}

		public FECCodeRate CodeRateHP {
			get { return _coderate_hp; }
			set { _coderate_hp = value; }
		}

		public FECCodeRate CodeRateLP {
			get { return _coderate_lp; }
			set { _coderate_lp = value; }
		}

		public GuardInterval GuardInterval {
			get { return _guard_interval; }
			set { _guard_interval = value; }
		}

		public TransmissionMode Mode {
			get { return _mode; }
			set { _mode = value; }
		}

		public Modulation Modulation {
			get { return _modulation; }
			set
			{
				_modulation = value;
				// Switching to QPSK clears hierarchy; switching away from QPSK does not turn it
				// back on.
				if( _modulation == Modulation.QPSK )
					_use_hierarchy = false;
			}
		}

		public bool UseHierarchy {
			get { return _use_hierarchy; }
			// Turning hierarchy off always takes effect; turning it on is ignored while the
			// modulation is QPSK.
			set { if( !value || _modulation != Modulation.QPSK ) _use_hierarchy = value; }
		}

		public static TransmissionParameters Default {
			get { return _default; }
			internal set { _default = value; }
		}

		public static System.Collections.Generic.List<TransmissionParameters> Presets {
			get { return new System.Collections.Generic.List<TransmissionParameters>( _presets ); }
			internal set { _presets = value; }
		}

		#endregion

		/// <summary>
		/// Assigns fields directly, so the hierarchy flag becomes true whatever the modulation,
		/// without the QPSK rule that the property setters apply.
		/// </summary>
		public TransmissionParameters(
			string name, Bandwidth bandwidth, FECCodeRate coderate_hp, FECCodeRate coderate_lp,
			GuardInterval guard_interval, TransmissionMode mode, Modulation modulation )
		{
			this._name = name;
			this._bandwidth = bandwidth;
			this._coderate_hp = coderate_hp;
			this._coderate_lp = coderate_lp;
			this._guard_interval = guard_interval;
			this._mode = mode;
			this._modulation = modulation;
			this._use_hierarchy = true;
		}

		public TransmissionParameters(
			Bandwidth bandwidth, FECCodeRate coderate_hp, FECCodeRate coderate_lp,
			GuardInterval guard_interval, TransmissionMode mode, Modulation modulation )
			: this( string.Empty, bandwidth, coderate_hp, coderate_lp, guard_interval, mode, modulation )
		{ }

		/// <summary>
		/// Without an LP code rate, the LP rate is filled with 1/2 and hierarchy is switched off
		/// after the chained constructor set it on.
		/// </summary>
		public TransmissionParameters(
			string name, Bandwidth bandwidth, FECCodeRate coderate_hp, GuardInterval guard_interval,
			TransmissionMode mode, Modulation modulation )
			: this( name, bandwidth, coderate_hp, FECCodeRate.FEC_CR_1_2, guard_interval, mode, modulation )
		{
			this._use_hierarchy = false;
		}

		public TransmissionParameters(
			Bandwidth bandwidth, FECCodeRate coderate_hp, GuardInterval guard_interval,
			TransmissionMode mode, Modulation modulation )
			: this( string.Empty, bandwidth, coderate_hp, guard_interval, mode, modulation )
		{ }

		/// <summary>
		/// Gives 5 MHz, HP code rate 1/2, guard interval 1/4, 2K mode and QPSK, with hierarchy off.
		/// </summary>
		public TransmissionParameters( )
			: this( Bandwidth.MHz_5, FECCodeRate.FEC_CR_1_2, GuardInterval.INTERVAL_1_4, TransmissionMode.MODE_2K, Modulation.QPSK ) { }

		/// <summary>
		/// Multiplies 6048 by the bits per carrier and the code rate, scales by packet_size/204,
		/// and divides by a symbol time built from the bandwidth and guard interval. Example: if
		/// the translator gives 8 for the bandwidth, 2/3 for the code rate and 0.25 for the guard
		/// interval, then 64-QAM, Priority.None and 188-byte packets give a numerator of about
		/// 22294.6 and a denominator of 0.875/8 · 8192 · 1.25 = 1120, so about 19.91. The constants
		/// 6048 and 8192 are fixed, so Mode does not affect the result.
		/// </summary>
		public double GetBitrate( int packet_size, Priority priority )
		{
			// The LP rate is used only for Priority.LP; HP and None both take the HP rate,
			// whatever UseHierarchy holds.
			double coderate = RFEnumTranslator.GetFECCodeRate( priority == Priority.LP ? _coderate_lp : _coderate_hp );
			double numerator_part =
				6048 * getModulationBitrateParam( priority ) * coderate *
				packet_size / 204.0;

			double denominator_part =
				0.875 / RFEnumTranslator.GetBandwidth( _bandwidth ) *
				( 8192.0 * ( 1 + RFEnumTranslator.GetGuardInterval( _guard_interval ) ) );

			return numerator_part / denominator_part;
		}

		public double GetBitrate( Priority priority )
		{
			// Uses a packet size of 188, so the packet factor is 188/204.
			return GetBitrate( 188, priority );
		}

		public double GetUsefulSymbolDuration( )
		{
			// 7/(8*bandwidth in MHz) is the elementary period in microseconds. Example: 8 MHz and
			// 8K give 8192 * 0.109375 = 896.
			double _base = 7.0 / ( 8 * (int) _bandwidth );
			double _mult = 1024 * (int) _mode;
			return _mult * _base;
		}

		public double GetGuardIntervalDuration( )
		{
			// Example: a useful duration of 896 with a guard fraction of 0.25 gives 224.
			return GetUsefulSymbolDuration( ) * RFEnumTranslator.GetGuardInterval( _guard_interval );
		}

		public double GetSymbolDuration( )
		{
			// Example: 896 useful plus 224 guard gives 1120.
			return GetUsefulSymbolDuration( ) + GetGuardIntervalDuration( );
		}

		#region Overriding Object methods
		public override string ToString( )
		{
			return _name;
		}

		public override bool Equals( object obj )
		{
			// Name is ignored, and the LP code rates are compared only when hierarchy is on. Any
			// other object falls back to object's reference equality.
			if( obj is TransmissionParameters && obj != null )
			{
				TransmissionParameters tp = (TransmissionParameters) obj;
				return
					this._bandwidth == tp._bandwidth && 
					this._coderate_hp == tp._coderate_hp &&
					this._use_hierarchy == tp._use_hierarchy &&
					( !this._use_hierarchy || this._coderate_lp == tp._coderate_lp ) &&
					this._guard_interval == tp._guard_interval &&
					this._mode == tp._mode &&
					this._modulation == tp._modulation;
			}
			else
				return base.Equals( obj );
		}

		public override int GetHashCode( )
		{
			return base.GetHashCode( );
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Bits per carrier for the stream. None gives 2, 4 or 6 for QPSK, 16-QAM or 64-QAM, HP
		/// always 2 and LP 0, 2 or 4, so HP and LP add up to None. An unlisted modulation counts as QPSK, and an unlisted priority gives
		/// 0, so the bitrate is 0.
		/// </summary>
		private int getModulationBitrateParam( Priority priority )
		{
			int modparam = 0;
			switch( this._modulation )
			{
				case Modulation.QPSK: modparam = 0;   break;
				case Modulation.QAM_16: modparam = 1; break;
				case Modulation.QAM_64: modparam = 2; break;
			}

			switch( priority )
			{
				case Priority.None: return ( 2 * modparam + 2 );
				case Priority.HP: return 2;
				case Priority.LP: return ( 2 * modparam );
				default: return 0;
			}
		}

		#endregion
	}
}
