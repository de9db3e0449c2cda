/*
 * Returns the MD5 hash of a string's UTF-8 bytes as a lowercase hexadecimal string.
 */
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

[NotRenamed]
[NotConverted]
public static class MD5Wrapper
{
    [NotRenamed]
    public static string Md5Sum(string strToEncrypt)
    {
        UTF8Encoding ue = new UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);

        // Calcula el hash MD5 de la cadena
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);

        // Guarda la cadena en hexadecimal (los bytes son de dos dígitos en hexadecimal).
        string hashString = string.Empty;
        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Each byte is padded to two digits, so 0x0A becomes "0a" and not "a".
            hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }

        // The 16 hash bytes at two digits each already give 32 characters, so this padding leaves
        // the result unchanged.
        return hashString.PadLeft(32, '0');
    }
}
