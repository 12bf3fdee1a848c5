/*
 * Firmware kinds, where zero means none is available and the rest count up from one.
 */
namespace DCDL
{
    public enum enumFirmwareType
    {
        FIRMWARE_NOTAVAILABLE = 0,
        FIRMWARE_BOARDTESTER,
        FIRMWARE_BOOT,
        FIRMWARE_MAIN
    }
}
