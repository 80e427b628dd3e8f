namespace LorbeDex.UI.Docks
{
    /// <summary>
    /// Intensity card variant that ModuleShape passes to the Intensity panel as 0..5: three input
    /// and three output wirings (SDI/HDMI, analogue HDMI).
    /// </summary>
    public enum IntensityLowLevelTypes
    {
        Input_HDMI_SDI = 0,
        Input_SDI_HDMI = 1,
        Input_HDMIA_SDI = 2,
        Output_HDMI_SDI = 3,
        Ouput_SDI_HDMI = 4,
        Output_HDMIA_SDI = 5
    }
}
