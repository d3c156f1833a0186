/*
 * RSA-encrypts a string with the public key from a certificate stored as the 'public_key'
 * resource. The text is split into chunks that each fit one RSA block, and all encrypted blocks
 * are joined and returned as Base64. Returns null if the resource, the key or any block's
 * encryption is missing.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using UnityEngine;

namespace Belsavel.Core
{
	internal class EncryptRSA
	{
	    public EncryptRSA()
	    {
	
	    }

	    public static string Encrypt(string plainText)
	    {
			TextAsset bindata = Resources.Load<TextAsset>("public_key");
			
	        X509Certificate2 cert = null;
	        if (bindata != null)
	        {
	            cert = new X509Certificate2(bindata.bytes);
	        }
	
	        if (cert == null)
	        {
	            return null;
	        }
	
	        RSACryptoServiceProvider rsaProv = (RSACryptoServiceProvider)cert.PublicKey.Key;
	        if (rsaProv == null)
	        {
	            return null;
	        }
	        
	        // encrypt the string in chunks of at most 500 chars, shortened when needed so the bytes fit what RSA can encrypt.  
	        // since it is 500 chars, no single char should straddle multiple chunks
	        int arrSize = (int)Math.Ceiling(plainText.Length / 500d) * 512;
	        // The starting size assumes the fewest possible chunks, so 1200 chars gives 3 × 512 =
	        // 1536 bytes. Any extra chunks caused by shrinking grow the array below.
	        byte[] encrypted = new byte[arrSize];
	        int encryptedPartAt = 0;
	
	        for (int charPosition = 0; charPosition < plainText.Length; )
	        {                
	            // calculate what size chunk it is. Either 500 or < 500
	            int subStrLen = Math.Min(500, plainText.Length - charPosition);
	            // PKCS#1 v1.5 allows at most KeySize/8 − 11 bytes per block, which is 501 for a
	            // 4096-bit key. 500 ASCII chars fit at once, while 500 Cyrillic chars (1000 UTF-8
	            // bytes) are cut down to 250.
	            while (System.Text.Encoding.UTF8.GetByteCount(plainText.Substring(charPosition, subStrLen)) > rsaProv.KeySize / 8 - 11)
	            {
	                // Stepping back two when the last char is a low surrogate keeps a surrogate
	                // pair inside one chunk.
	                subStrLen -= char.IsLowSurrogate(plainText[charPosition + subStrLen - 1]) ? 2 : 1;
	            }
	            byte[] thisPart = System.Text.Encoding.UTF8.GetBytes(plainText.Substring(charPosition, subStrLen));
	            // false selects PKCS#1 v1.5 padding rather than OAEP.
	            byte[] encryptedPart = rsaProv.Encrypt(thisPart, false);
	            if (encryptedPart == null)
	            {
	                return null;
	            }
	
	            // every encrypted chunk will appear as 512 bytes, ie 4096 bits
	            if (encryptedPartAt + 512 > encrypted.Length)
	            {
	                System.Array.Resize(ref encrypted, encryptedPartAt + 512);
	            }
	            System.Array.Copy(encryptedPart, 0, encrypted, encryptedPartAt, 512);
	            encryptedPartAt += 512;
	            charPosition += subStrLen;
	        }
	
	        return Convert.ToBase64String(encrypted);
	    }
	}
}
