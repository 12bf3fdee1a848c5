/*
 * Server constants. The storage root is GetRootUrl's fallback when the rootUrl setting is empty.
 */
namespace DCDL
{
    public static class WebServerDef
    {
        public const string DEFAULT_SERVER = "http://www.splicer-vendor.example";
        public const string ROOT_LOCATION_SERVER_STORAGE = DEFAULT_SERVER + "/dev/splicers";
        public const string VERSION_INFO_FILE = "VersionInformation.xml";
    }
}
