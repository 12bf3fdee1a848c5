/*
 * Static helpers that read and write values in Windows initialization files through the kernel32
 * ANSI profile functions, plus three shared string fields. Reading never signals failure to the
 * caller, and writing reports failure only with a message box.
 */
using System.Windows.Forms;


//==================================
//=== Function命令の機能追加     ===
//==================================
namespace DCDL
{
    public static class MFunction
    {

        //--- ツール内部で使う共通変数
        public static string mIniFileName;
        public static string mMotFileURL;

        public static string mUpdateInformation;

        
        //---   初期化ファイル(*.ini)を開いて、字句を検索する
        //---     引数1:   apname     ...... セクション名
        //---     引数2:   keyname    ...... キー名
        //---     引数3:   defaults   ...... 見つからなければ、返るデフォルトの文字列
        //---     引数4:   filename   ...... 検索する初期化ファイル(*.ini)の名称
        //---     結果　:   strTemp     ...... 検索した結果の文字列
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);

        public static string GetIniFile(string apName, string keyName, string defaults, string fileName)
        {
            // The 1024-character buffer caps the result: GetPrivateProfileString truncates longer
            // values and returns the default when the section or key is absent.
            System.Text.StringBuilder iniString = new System.Text.StringBuilder(1024);
            GetPrivateProfileString(apName, keyName, defaults, iniString, iniString.Capacity, fileName);
            return iniString.ToString();      // 取得した文字列を返す
        }

        //---   初期化ファイル(*.ini)に値を書き込む
        //---     引数1:   apname     ...... セクション名
        //---     引数2:   keyname    ...... キー名
        //---     引数3:   param      ...... 値
        //---     引数4:   filename   ...... 書き込む初期化ファイル(*.ini)の名称
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA")]
        private static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        public static void PutIniFile(string apName, string keyName, string param, string fileName)
        {
            int retStatus;

            // Any return other than 1 shows an error box. Nothing is thrown or returned, so
            // callers cannot detect the failure.
            retStatus = WritePrivateProfileString(apName, keyName, param, fileName);

            if (retStatus != 1)
            {
                MessageBox.Show("Error WritePrivateProfileString");
            }
        }


    }
}
