using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Belvato.Core.Base
{
    /// <summary>
    /// Orders names the way Explorer does, so "a2" comes before "a10". Null sorts before any
    /// string.
    /// </summary>
    public class 文件名称排序 : IComparer<string>
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        static extern int StrCmpLogicalW(string Name1, string Name2);

        public int Compare(string X, string Y)
        {

            if ((X == null) && (Y == null)) { return 0; }
            if (X == null) { return -1; }
            if (Y == null) { return 1; }

            return StrCmpLogicalW(X, Y);
        }
    }
}
