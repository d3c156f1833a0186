/*
 * Encrypts and decrypts strings symmetrically with Rijndael, using a fixed key and IV kept in this
 * class. EncryptString turns the text into UTF-16 bytes, encrypts them and returns Base64.
 * DecryptString reverses those steps, so only output of EncryptString made with the same key and
 * IV decodes. Each call builds a fresh RijndaelManaged with the library's default mode and
 * padding, so nothing is shared between calls.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;

namespace Belsavel.Core {
  public static class EncryptRijndael {
                 private static string _secretKey = "KEY_PLHD"; // symmetric keys. THESE SHOULD BE KEYS USED BY BOTH THE APP AND THE SERVER
                 private static string _secretIv = "IV__PLHD";

                 /// <summary>
                 /// Null or empty input, or a CryptographicException, gives null; errors are
                 /// logged, not thrown.
                 /// </summary>
                 public static string EncryptString(string textToEncrypt) {
					 if(!String.IsNullOrEmpty(textToEncrypt)) {
	                     RijndaelManaged rdm = GetRijndaelManaged();
	                     try
	                     {
	                         ICryptoTransform ct = rdm.CreateEncryptor(rdm.Key, rdm.IV);
	                         byte[] inBytes = GetBytesFromUnicodeString(textToEncrypt);
							 byte[] outBytes = ct.TransformFinalBlock(inBytes,0, inBytes.Length);
	                         if(outBytes != null) {
								return Convert.ToBase64String(outBytes);
	                         }
	                     } catch(System.Security.Cryptography.CryptographicException e) {
	                         Debug.LogError("Exception while encrypting: " + e.Message);        
	                     }

		           }
                   return null;
                 }

                 /// <summary>
                 /// Only CryptographicException is caught. Text that isn't valid Base64 makes
                 /// Convert throw FormatException to the caller.
                 /// </summary>
                 public static string DecryptString(string encryptedText) {
					 if(!String.IsNullOrEmpty(encryptedText)) {
	                     RijndaelManaged rdm = GetRijndaelManaged();
	                     try
	                     {
   	                         ICryptoTransform ct = rdm.CreateDecryptor(rdm.Key, rdm.IV);
	                         byte[] inBytes = Convert.FromBase64String(encryptedText);
	                         byte[] outBytes = ct.TransformFinalBlock(inBytes,0, inBytes.Length);
	                         if(outBytes != null) {
	                             return GetUnicodeStringFromBytes(outBytes);   
	                         }
	                     } catch(System.Security.Cryptography.CryptographicException e) {
	                         Debug.LogError("Exception while decrypting: " + e.Message);        
	                     } 
					}
                     return null;
                 }
		
                 /// <summary>
                 /// Key and IV bytes are the UTF-16 encoding of the stored strings, the same
                 /// encoding used for the text itself.
                 /// </summary>
                 private static RijndaelManaged GetRijndaelManaged()
                 {
                     RijndaelManaged rdm = new RijndaelManaged();
                     rdm.Key = GetBytesFromUnicodeString(_secretKey);
                     rdm.IV = GetBytesFromUnicodeString(_secretIv);
                     return rdm;
                 }


                 /// <summary>
                 /// Returns null for null or empty input.
                 /// </summary>
                 private static byte[] GetBytesFromUnicodeString(string s) {
					 if(!String.IsNullOrEmpty(s)) {
		                return Encoding.Unicode.GetBytes(s);
					 }
					 return null;
                 }

                 private static string GetUnicodeStringFromBytes(byte[] bytes) {
					 if(bytes != null) {
                         return Encoding.Unicode.GetString(bytes);
					 } 
					 return null;
                 }
  }
}
