/*
 * Shared constants: display names searched for in the uninstall registry, default USB device
 * identifiers, timeouts, and the memory map of a ROM built from sixty-four 65,536-byte sectors,
 * plus a list of alternate installer display names that are tried first.
 */
using System;
using System.Windows.Forms;

using DCDL;

namespace DCDL
{
    public static class Constant
    {
        public const String DATACONNECTION_DISPLAYNAME = "Data Connection For 31 Series";
        public const String USBDRIVER_DISPLAYNAME = "SelnodorUsbDv";
        public const String UnzipScriptFileName = "unzip.vbs";
        public const String RestarterFileName = "Restarter.exe";

        public const String DEFAULT_DRIVER_NAME = "windrvr6";
        public const short DEFAULT_VENDOR_ID = 0x1243;
        public const short DEFAULT_PRODUCT_ID = 0x9;

        public const int TIME_OUT = (30000);

        public const String NOT_READ_REGION = "0000FFFF";

        public const UInt32 TRANSFER_TIMEOUT = (5000);
        /// <summary>
        /// 0x100000000 is 2^32, one past the largest 32-bit unsigned value.
        /// </summary>
        public const Int64 MAX_SUM = (0x100000000);
        /// <summary>
        /// 256*256*64 gives 4,194,304 bytes, so ROM_END is 4,194,303.
        /// </summary>
        public const int ROM_SIZE = (256 * 256 * 64);
        public const int SECT_SIZE = (256 * 256);
        public const int PAGE_SIZE = 256;
        public const int ROM_START = 0;
        public const int ROM_END = (ROM_START + ROM_SIZE - 1);
        /// <summary>
        /// The program area covers sectors 3 to 7: it starts at 196,608, is 327,680 bytes long and
        /// ends at 524,287. The icon area follows at 524,288 and runs for 54 sectors, ending at
        /// 4,063,231.
        /// </summary>
        public const int PGM_START = (256 * 256 * 3);
        public const int PGM_END = (PGM_START + (256 * 256 * 5) - 1);
        public const int PGM_SIZE = (256 * 256 * 5);
        public const int ICON_SIZE = (256 * 256 * 54);
        public const int ICON_START = (256 * 256 * 8);
        public const int ICON_END = (ICON_START + ICON_SIZE - 1);
        public const int PER_TRANSFER_SIZE = 512;

        /// <summary>
        /// It has no initializer, so it stays null until something assigns it.
        /// </summary>
        public static String[] LICENSE_STRING_LIST;

        /// <summary>
        /// VersionManagerClass tries each of these names, in order, before it uses the configured
        /// display name.
        /// </summary>
        public static string[] FORCE_UNINSTALL_DC = new string[] { "Data Connection 91SR"};

        public const uint FALSE = 0;
        public const uint TRUE = 1;
        
    }
}
