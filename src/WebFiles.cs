/*
 * Holds the process-wide version manager, which stays null until Init creates it, so Init must run
 * first.
 */
using System;

namespace DCDL
{
    //==================================
    //=== Webファイル関連の共通情報  ===
    //==================================
    internal static class WebFiles
    {
        //--- バージョン管理
        public static VersionManagerClass Version = null;

        //--- 初期化
        public static void Init()
        {
            Version = new VersionManagerClass();
        }
    }
}
