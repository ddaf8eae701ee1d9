/*
 * Two helpers: one turns a string into a lowercase hex MD5 digest, and one runs an action on each
 * element of any sequence.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Belvato;

public static class CryptoExtensions
{
    /// <summary>
    /// One shared MD5 instance serves every call; the lock keeps concurrent callers apart.
    /// </summary>
    private static readonly MD5 Md5 = System.Security.Cryptography.MD5.Create();
    
    public static string MD5(this string str)
    {
        lock (Md5)
        {
            // Each of the 16 hash bytes becomes two lowercase hex digits, giving 32 characters.
            // The bytes come from Encoding.Default, so the digest depends on that encoding.
            return string.Join("", Md5.ComputeHash(Encoding.Default.GetBytes(str)).SelectMany(b => b.ToString("x2")).Select(c => c.ToString(CultureInfo.InvariantCulture)).ToArray());
        }
    }
    
    public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
    {
        foreach(var element in source)
        {
            action(element);
        }
    } 
}
