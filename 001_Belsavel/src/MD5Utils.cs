/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the 16-byte digest as 32 lowercase
 * hexadecimal digits, with each byte padded to two digits.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;

public class MD5Utils : MonoBehaviour
{
  public static string EncryptString(string strToEncrypt)
  {
        UTF8Encoding ue = new UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);
        
        // encrypt bytes
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);
        
        // Convert the encrypted bytes back to a string (base 16)
        string hashString = "";
        
        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Padding keeps a byte such as 0x0a as "0a" instead of "a".
            hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }
        
        return hashString.PadLeft(32, '0');
  }
}
