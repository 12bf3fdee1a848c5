namespace DCDL
{
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// P/Invoke declarations into the Windows Installer library.
    /// </summary>
    public static class WinApi
    {
        private const string MSI_DLL = "msi.dll";

        /// <summary>
        ///  指定したインデックスにある製品コンポーネントの ID を列挙します。
        /// </summary>
        /// <param name="iComponentIndex"></param>
        /// <param name="lpComponentBuf"></param>
        /// <returns></returns>
        [DllImport(MSI_DLL, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint MsiEnumComponents(uint iComponentIndex, StringBuilder lpComponentBuf);

        /// <summary>
        /// 指定したコンポーネントが登録されている製品のコードを取得します
        /// </summary>
        /// <param name="szComponent"></param>
        /// <param name="lpProductBuf"></param>
        /// <returns></returns>
        [DllImport(MSI_DLL, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint MsiGetProductCode(string szComponent, StringBuilder lpProductBuf);

        /// <summary>
        /// 指定した製品コードのコンポーネントが登録されているパスを返します。
        /// </summary>
        /// <param name="szProduct"></param>
        /// <param name="szComponent"></param>
        /// <param name="lpPathBuf"></param>
        /// <param name="pcchBuf"></param>
        /// <returns></returns>
        [DllImport(MSI_DLL, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int MsiGetComponentPath(string szProduct, string szComponent, StringBuilder lpPathBuf, ref uint pcchBuf);
    }
}
