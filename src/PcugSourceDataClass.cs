namespace DCDL
{
    /// <summary>
    /// The firmware data held in cShared.FirmwareData.
    /// </summary>
    public class PcugSourceDataClass
    {
    }
}
