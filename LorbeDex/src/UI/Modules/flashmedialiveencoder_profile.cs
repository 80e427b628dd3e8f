using System.Xml.Serialization;

namespace LorbeDex.UI.Modules
{
    /// <summary>
    /// Encoder profile XML that Stream imports: root flashmedialiveencoder_profile, its output
    /// elements and their rtmp url/stream. Other elements of the file are ignored.
    /// </summary>
    [XmlRoot("flashmedialiveencoder_profile")]
    public class flashmedialiveencoder_profile
    {
        [XmlElement("output")]
        public flashmedialiveencoder_profileOutput[] output;
    }

    public class flashmedialiveencoder_profileOutput
    {
        [XmlElement("rtmp")]
        public flashmedialiveencoder_profileOutputRtmp[] rtmp;
    }

    public class flashmedialiveencoder_profileOutputRtmp
    {
        public string url;

        public string stream;
    }
}
