namespace LabMUStudio_Common.Utils
{
	/// <summary>
	/// Members have no explicit values, so each number follows its position; inserting or moving a
	/// member renumbers every member after it and changes any integer value already stored or sent.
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

		Generic
	}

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

		HD720toPALAnamorphic
	}

	/// <summary>
	/// An unset Mode field reads as all, because all is member 0.
	/// </summary>
	public enum Mode
	{
		all,

		modePAL,

		mode720p50,

		mode1080i50
	}

	public enum PortTypes
	{
		audio,

		video,

		hdmi,

		analogVideo,

		analogAudio
	}

	/// <summary>
	/// An unset Status field reads as OK, not a failure, because OK is member 0.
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

		LOGGED_OUT
	}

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

		XM32
	}

	/// <summary>
	/// An unset role reads as OPERATOR, because OPERATOR is member 0.
	/// </summary>
	public enum UserRoleType
	{
		OPERATOR,

		ENGINEER,

		APPLIER_ENGINEER,

		ADMIN
	}
}
