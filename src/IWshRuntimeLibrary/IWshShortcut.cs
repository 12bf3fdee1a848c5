/*
 * Declares a COM interface for a shortcut object, with its icon location and target path as BSTR
 * properties reached by dispatch ID and a Save method that takes no arguments.
 */
namespace IWshRuntimeLibrary
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [ComImport]
    [DefaultMember("FullName")]
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    [TypeIdentifier("edd5fbcd-9bbc-4b56-8a4f-5473e055fada", "IWshRuntimeLibrary.IWshShortcut")]
    public interface IWshShortcut
    {
        string IconLocation
        {
            [DispId(0x3eb)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x3eb)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        string TargetPath
        {
            [DispId(0x3ed)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x3ed)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(0x7d1)]
        void Save();
    }
}
