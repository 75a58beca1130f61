/*
 * Hashes UTF-8 text with SHA-256 or MD5 and returns lowercase hex. Its other pair of functions
 * protects strings with Windows DPAPI in current-user scope and carries the result as base64.
 * CipherString and DecipherString are inverses, and only the same Windows user can reverse what
 * CipherString produced.
 */
using System;
using System.Security.Cryptography;
using System.Text;


namespace DPSAuthentication
{
  public class AuthUtils
  {
    public static string SHA256String(string dataStr)
    {
      Byte[] inBytes = Encoding.UTF8.GetBytes(dataStr);
      SHA256 sha = SHA256.Create();
      Byte[] outBytes = sha.ComputeHash(inBytes);

      return BytesToHexString(outBytes);
    }

    public static string MD5String(string dataStr)
    {
      Byte[] inBytes = Encoding.UTF8.GetBytes(dataStr);
      MD5 md5 = MD5.Create();
      Byte[] outBytes = md5.ComputeHash(inBytes);

      return BytesToHexString(outBytes);
    }

    /// <summary>
    /// Writes two lowercase hex digits per byte, so SHA-256 yields 64 characters and MD5 yields 32.
    /// </summary>
    public static string BytesToHexString(byte[] inBytes)
    {
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < inBytes.Length; i++)
      {
        sb.Append(inBytes[i].ToString("x2"));
      }
      return sb.ToString();
    }

    public static string CipherString(string str)
    {
      Byte[] inBytes = Encoding.UTF8.GetBytes(str);
      Byte[] outBytes = ProtectedData.Protect(inBytes, null, DataProtectionScope.CurrentUser);

      return Convert.ToBase64String(outBytes);
    }

    /// <summary>
    /// A string that is not valid base64 throws FormatException. Data that cannot be unprotected
    /// for the current user throws CryptographicException.
    /// </summary>
    public static string DecipherString(string str)
    {
      Byte[] inBytes = Convert.FromBase64String(str);
      Byte[] outBytes = ProtectedData.Unprotect(inBytes, null, DataProtectionScope.CurrentUser);
      return Encoding.UTF8.GetString(outBytes);
    }
  }
}
