/*
 * Declares the value sets the program shares: engine node kinds, input formats, video modes, port
 * types, status codes, AV server transport commands and user roles. No member has an explicit
 * number, so each canonical name takes its position from zero, and each alias reuses the number of
 * the name it is set to rather than adding a new one. Anything that keeps these values as integers
 * therefore depends on declaration order.
 */
namespace LabMUStudio_Common.Utils
{
	/// <summary>
	/// Each canonical name is numbered by its position from zero: AVEditor is 0, Room 1, RoomInput
	/// 2, RoomOutput 3 and Generic 90. Inserting or reordering a canonical member renumbers every
	/// later member and every alias tied to one.
	/// </summary>
	public enum EngineNode
	{
		AVEditor,

		Room,

		RoomInput,

		RoomOutput,

		VideoInput,

		VideoOutput,

		AudioInput,

		AudioOutput,

		AudioTone,

		ALSAAudioIn,

		ALSAAudioInMic0,

		ALSAAudioInMic1,

		ALSAAudioInLine,

		ALSAAudioInLine0,

		ALSAAudioInLine1,

		ALSAAudioIn12,

		ALSAAudioIn1,

		ALSAAudioIn2,

		ALSAAudioIn34,

		ALSAAudioIn3,

		ALSAAudioIn4,

		ALSAAudioIn56,

		ALSAAudioIn5,

		ALSAAudioIn6,

		ALSAAudioIn78,

		ALSAAudioIn7,

		ALSAAudioIn8,

		ALSAAudioIn90,

		ALSAAudioIn9,

		ALSAAudioIn10,

		ALSAAudioOut,

		ALSAAudioOut12,

		ALSAAudioOut34,

		ALSAAudioOut56,

		ALSAAudioOut78,

		ALSAAudioOut90,

		DeltacastIn0,

		DeltacastIn1,

		DeltacastOut0,

		DeltacastOut1,

		BlackMagicSDIIn0,

		BlackMagicSDIIn1,

		BlackMagicSDIOut0,

		BlackMagicSDIOut1,

		BlackMagicSDIIn2,

		BlackMagicSDIOut2,

		BlackMagicSDIIn3,

		BlackMagicSDIOut3,

		BlackMagicSDIIn4,

		BlackMagicSDIOut4,

		BlackMagicSDIIn5,

		BlackMagicSDIOut5,

		IntensityIn0,

		IntensityOut0,

		IntensityIn1,

		IntensityOut1,

		MiniRecorder0,

		MiniRecorder1,

		MiniMonitor0,

		MiniMonitor1,

		HDMIIn0,

		HDMIIn1,

		HDMIIn2,

		HDMIIn3,

		AudioMixer,

		VideoMixer,

		MPEG2TSVideoOut,

		MPEG2TSAudioOut,

		AVMatrix2,

		AVMatrix4,

		AVMatrix8,

		AVCapture,

		AVServer,

		CharGenerator,

		Playout,

		AspectRatioConverter,

		A2DAudioConverter,

		Analog2SDIConverter,

		HDMI2SDIConverter,

		Clock,

		Embedder,

		DeEmbedder,

		Multiviewer,

		AudioSpectrumAnalyzer,

		Equalizer,

		Stream,

		V4L2In,

		VideoQualityAnalyzer,

		VTG,

		GraphicsInserter,

		Generic,

		// Members with no counterpart above, added after it so no number moves.
		TSac,
		/// <summary>
		/// TSac takes 91 right after Generic, so Scheduler is 92 and IP_DELAY_4 is 121.
		/// </summary>
		Scheduler,
		UNICABLE2_COMMON_1400_314,
		UNICABLE2_COMMON_1400_318,
		UNICABLE2_COMMON_1400_614,
		UNICABLE2_COMMON_1400_81418,
		SDI_VIDEO_PATTERN_1080,
		SDI_VIDEO_PATTERN_2,
		SDI_VIDEO_PATTERN_4,
		SDI_VIDEO_PATTERN_5,
		SDI_VIDEO_DET,
		FOUR_IN_ONE,
		FOUR_IN_FIVE,
		FOUR_SD,
		FOUR_QUAD,
		FOUR_HD_75,
		FOUR_HD_50,
		THREE_ONE,
		THREE_FIVE,
		THREE_SD,
		THREE_QUAD,
		THREE_HD_75,
		THREE_HD_50,
		VIDEO_SYNC,
		VIDEO_SYNC_4,
		VIDEO_SYNC_418,
		VIDEO_SYNC_4_18,
		HD_SDI,
		HD_SDI_16,
		IP_DELAY,
		IP_DELAY_4,

		// Other names of the members above, as callers use them (same numbers). Room inputs and
		// outputs go by several names; OUTPUT and INPUT name the port a room input or output shows
		// inside the room. The AUDIO_IN, AUDIO_OUT and HD_SDI_IN names pair with their group in order.
		AV_EDITOR = AVEditor,
		/// <summary>
		/// Because several names share one number, ToString or Enum.GetName on such a value may
		/// return any of those names. A switch also cannot list two names of one number as separate
		/// cases.
		/// </summary>
		PROXIMA = Room,
		Input = RoomInput,
		In = RoomInput,
		USER = RoomInput,
		OUTPUT = RoomInput,
		Output = RoomOutput,
		Out = RoomOutput,
		INPUT = RoomOutput,
		AUDIO_TONE = AudioTone,
		AUDIO_IN = ALSAAudioIn,
		AUDIO_IN_2 = ALSAAudioInMic0,
		AUDIO_IN_3 = ALSAAudioInMic1,
		AUDIO_IN_4 = ALSAAudioInLine,
		AUDIO_IN_5 = ALSAAudioInLine0,
		AUDIO_IN_6 = ALSAAudioInLine1,
		AUDIO_IN_7 = ALSAAudioIn12,
		AUDIO_IN_8 = ALSAAudioIn1,
		AUDIO_IN_9 = ALSAAudioIn2,
		AUDIO_IN_10 = ALSAAudioIn34,
		AUDIO_IN_11 = ALSAAudioIn3,
		AUDIO_IN_12 = ALSAAudioIn4,
		AUDIO_IN_13 = ALSAAudioIn56,
		AUDIO_IN_14 = ALSAAudioIn5,
		AUDIO_IN_15 = ALSAAudioIn6,
		AUDIO_IN_16 = ALSAAudioIn78,
		AUDIO_IN_17 = ALSAAudioIn7,
		AUDIO_IN_18 = ALSAAudioIn8,
		AUDIO_IN_19 = ALSAAudioIn90,
		AUDIO_IN_20 = ALSAAudioIn9,
		AUDIO_IN_CPU = ALSAAudioIn10,
		AUDIO_OUT = ALSAAudioOut,
		AUDIO_OUT_2 = ALSAAudioOut12,
		AUDIO_OUT_3 = ALSAAudioOut34,
		AUDIO_OUT_4 = ALSAAudioOut56,
		AUDIO_OUT_5 = ALSAAudioOut78,
		AUDIO_OUT_6 = ALSAAudioOut90,
		HD_SDI_IN = HDMIIn0,
		HD_SDI_IN_4 = HDMIIn1,
		HD_SDI_IN_16 = HDMIIn2,
		HD_SDI_IN_DEC = HDMIIn3,
		AUDIO_MIXER = AudioMixer,
		VIDEO_MIXER = VideoMixer,
		MPEG2TS_EHTMENET_AV = MPEG2TSVideoOut,
		MPEG2TS_EHTMENET_A = MPEG2TSAudioOut,
		AV_MATRIX = AVMatrix2,
		AV_MATRIX_4 = AVMatrix4,
		AV_MATRIX_16 = AVMatrix8,
		AV_CAPTURE = AVCapture,
		VIDEO_SERVER = AVServer,
		CHAR_GEN = CharGenerator,
		PLAYOUT = Playout,
		FORMAT_CONV = AspectRatioConverter,
		UTC_CLOCK = Clock,
		MULTI_VIEWER = Multiviewer,
		AUDIO_SPECTRUM_ANALIZER = AudioSpectrumAnalyzer,
		AUDIO_EQUALIZER = Equalizer,
		STREAM_TOOLS = Stream,
		VIDEO_QUALITY_ANALYZER = VideoQualityAnalyzer,
		GRAPHICS_INSERTER = GraphicsInserter
	}

	/// <summary>
	/// Numbered from zero in order: PAL is 0 and HD720toPALAnamorphic is 8.
	/// </summary>
	public enum InputFormat
	{
		PAL,

		HD720,

		HD1080,

		PALtoHD1080Letterbox,

		PALtoHD1080Anamorphic,

		HD1080toPALLetterbox,

		HD1080toPALAnamorphic,

		HD720toPALLetterbox,

		HD720toPALAnamorphic,

		// Other names callers use (same values).
		HD720NoConvert = HD720, HD1080NoConvert = HD1080,
		/// <summary>
		/// PALtoHD1080500Cross is 3 and PALtoHD1080500 is 4, the same values as the letterbox and
		/// anamorphic names.
		/// </summary>
		PALtoHD1080500Cross = PALtoHD1080Letterbox, PALtoHD1080500 = PALtoHD1080Anamorphic,
		HD1080i50toPALLetterbox = HD1080toPALLetterbox, HD1080i50toPALAnamorphic = HD1080toPALAnamorphic
	}

	/// <summary>
	/// all is 0, so default(Mode), NONE and Other are one value. modePAL is 1, mode720p50 is 2 and
	/// mode1080i50 is 3.
	/// </summary>
	public enum Mode
	{
		all,

		modePAL,

		mode720p50,

		mode1080i50,

		// Other names callers use; Mode2String gives the wire text of each.
		NONE = all, Other = all,
		PAL = modePAL, SD = modePAL, SDPAL = modePAL, SD_PAL = modePAL, NATURAL_PAL = modePAL,
		HD720p = mode720p50, HD_720p = mode720p50, HD720p50 = mode720p50,
		HD1080i = mode1080i50, HD_1080i = mode1080i50, HD1080i50 = mode1080i50
	}

	/// <summary>
	/// audio is 0, so an unset PortTypes reads as audio.
	/// </summary>
	public enum PortTypes
	{
		audio,

		video,

		hdmi,

		analogVideo,

		analogAudio
	}

	/// <summary>
	/// OK is 0, so an unset Status reads as OK. LOGGEDIN shares 6 with LOGGED_IN.
	/// </summary>
	public enum Status
	{
		OK,

		FAIL,

		ACTIVE,

		PENDING,

		CONNECTING,

		WARNING,

		LOGGED_IN,

		LOGGED_OUT,

		LOGGEDIN = LOGGED_IN
	}

	/// <summary>
	/// PLAY is 0 and XM32 is 16. The shuttle names continue from 17 (MARK_OUT_FWD_1) to 31
	/// (PLAY_BWD_6).
	/// </summary>
	public enum StatusAVServerType
	{
		PLAY,

		STOP,

		PAUSE,

		X1,

		X2,

		X3,

		X4,

		X8,

		X16,

		X32,

		XM1,

		XM2,

		XM3,

		XM4,

		XM8,

		XM16,

		XM32,

		// Shuttle speeds; their names are sent as text.
		MARK_OUT_FWD_1, PLAY_FWD_1, PLAY_FWD_2, PLAY_FWD_3, PLAY_FWD_4, PLAY_FWD_5, PLAY_FWD_6, PLAY_FWD_7, PLAY_FWD_8,
		/// <summary>
		/// A member added above these shifts their numbers, though the text sent for them stays the
		/// same.
		/// </summary>
		PLAY_BWD_1, PLAY_BWD_2, PLAY_BWD_3, PLAY_BWD_4, PLAY_BWD_5, PLAY_BWD_6
	}

	/// <summary>
	/// OPERATOR is 0, so an unset role, student, STUDENT and ReadOnly all share that value. ADMIN
	/// is 3.
	/// </summary>
	public enum UserRoleType
	{
		OPERATOR,

		ENGINEER,

		APPLIER_ENGINEER,

		ADMIN,

		// Other names callers use (same values). The restricted student/read-only user is the
		// lowest profile.
		APPENGINEER = APPLIER_ENGINEER,
		Admin = ADMIN, MD_ADMIN = ADMIN, Administrator = ADMIN, TYPE_ADMIN = ADMIN,
		student = OPERATOR, STUDENT = OPERATOR, ReadOnly = OPERATOR
	}
}
