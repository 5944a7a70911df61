using System.IO;
using System.Security.Cryptography;
using System;
using System.Text;

/* Encryption obfustication only, not an indicator of real security!!! */

public static class NVPCrypter
{

    // don't forget to change the key and salt for your own projects
    // key is required to lock and unlock data
	public static string key = "key_placeholder";
	/// <summary>
	/// ConvertToByteArray copies key and salt into 16-byte arrays, so each must be at most 16 ASCII
	/// characters or Array.Copy throws. Changing either one makes values already stored unreadable.
	/// </summary>
	public static string salt = "salt_placeholder";

    // traditional encryption legacy code

	public static string EncryptString(string t)
	{
		return EncryptMessage(t);
	}

	public static string DecryptString(string s)
	{
		return DecryptMessage(s);
	}

	public static string EncryptFloat(float f)
	{
		return EncryptMessage(f.ToString());
	}

	public static float DecryptFloat(string s)
	{
		// The float goes to text and back through the current culture. Text that is not a number
		// throws FormatException.
		return Convert.ToSingle(DecryptMessage(s));
	}

	public static string EncryptInt(int i)
	{
		return EncryptMessage(i.ToString());
	}

	public static int DecryptInt(string s)
	{
		return Convert.ToInt32(DecryptMessage(s));
    }

    // actual encryption/decryption
    
    public static string EncryptMessage(string message)
    {
        // RijndaelManaged defaults to CBC with PKCS7 padding. A 16-byte key gives AES-128. Key and
        // IV are the same on every call, so equal inputs always give equal output.
        var rm = new RijndaelManaged();
        rm.Key = ConvertToByteArray(key);
        rm.IV = ConvertToByteArray(salt);
        var ms = new System.IO.MemoryStream();
        var crypto = rm.CreateEncryptor();
        var cs = new System.Security.Cryptography.CryptoStream(ms, crypto, CryptoStreamMode.Write);

        // Encoding.ASCII turns non-ASCII characters into '?', so such text does not round-trip.
        var toencrypt = Encoding.ASCII.GetBytes(message);
        cs.Write(toencrypt, 0, toencrypt.Length);
        // FlushFinalBlock writes the padded last block. Reading ms before this would lose it.
        cs.FlushFinalBlock();

        var encrypted = ms.ToArray();

        ms.Close();
        cs.Close();

        return Convert.ToBase64String(encrypted);
    }

    public static string DecryptMessage(string message)
    {
        var rm = new RijndaelManaged();
        rm.Key = ConvertToByteArray(key);
        rm.IV = ConvertToByteArray(salt);
        var ms = new System.IO.MemoryStream();
        var crypto = rm.CreateDecryptor();
        var cs = new System.Security.Cryptography.CryptoStream(ms, crypto, CryptoStreamMode.Write);
        string final = string.Empty;
  
        // Input must be Base64 produced by EncryptMessage with the same key and salt. Otherwise
        // FormatException or CryptographicException is thrown.
        var todecrypt = Convert.FromBase64String(message);
        cs.Write(todecrypt, 0, todecrypt.Length);
        cs.FlushFinalBlock();

        var decrypted = ms.ToArray();
        final = Encoding.ASCII.GetString(decrypted, 0, decrypted.Length);

        ms.Close();
        cs.Close();

        return final;
    }

    /// <summary>
    /// Always returns 16 bytes. A 5-character string gives 5 bytes followed by 11 zeros.
    /// </summary>
    private static byte[] ConvertToByteArray(string stringToConvert)
    {
        var convertedStringToByteArray = Encoding.ASCII.GetBytes(stringToConvert);

        // init a 16 byte array of zeros
        var toReturn = new byte[16];
        //copy the number of bytes from our byte array converted from a string
        Array.Copy(convertedStringToByteArray, toReturn, convertedStringToByteArray.Length);

        // fill in all other bytes with 0 to total 16
        for (var i = convertedStringToByteArray.Length; i < 16; i++)
        {
            toReturn[i] = 0;
        }
        return toReturn;
    }
}
