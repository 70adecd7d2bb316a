/*
 * Stores ints, floats and strings in Unity PlayerPrefs with both the key name and the value
 * Rijndael-encrypted and Base64-encoded, so reads and writes must both go through this class to
 * find each other. Numbers are stored as text: SetInt and SetFloat format them, and GetInt and
 * GetFloat parse them back, returning 0 for a missing or unparsable entry.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class MyPlayerPrefs
{
    /// <summary>
    /// Its UTF-8 bytes become the cipher key, so their count must be a size Rijndael accepts (16,
    /// 24 or 32 bytes), or assigning Key throws.
    /// </summary>
    private const string key = "PLACEHOLDER_KEY_0123456789ABCDEF";

    public static void SetFloat(string key, float value)
    {
        MyPlayerPrefs.SetString(key, value.ToString());
    }

    public static void SetInt(string key, int value)
    {
        MyPlayerPrefs.SetString(key, value.ToString());
    }

    public static void SetString(string key, string value)
    {
        // ECB mode with a fixed key uses no IV, so the same name always encrypts to the same text;
        // that is what lets GetString find the entry SetString wrote.
        string keyEncode = MyPlayerPrefs.Encrypt(key);
        string valueEncode;
        // An empty value is stored as an empty string and read back without decryption.
        if (value.Length == 0)
        {
            valueEncode = "";
        }
        else
        {
            valueEncode = MyPlayerPrefs.Encrypt(value);
        }
        UnityEngine.PlayerPrefs.SetString(keyEncode, valueEncode);
    }

    public static float GetFloat(string key)
    {
        string value = MyPlayerPrefs.GetString(key);
        if (value.Length != 0)
        {
            float valueFloat;
            if (float.TryParse(value, out valueFloat))
            {
                return valueFloat;
            }
            else
            {
                return 0;
            }
        }
        return 0;
    }

    public static int GetInt(string key)
    {
        string value = MyPlayerPrefs.GetString(key);
        if (value.Length != 0)
        {
            int valueInt;
            if (int.TryParse(value, out valueInt))
            {
                return valueInt;
            }
            else
            {
                return 0;
            }
        }
        return 0;
    }

    public static string GetString(string key)
    {
        string keyEncode = MyPlayerPrefs.Encrypt(key);
        string valueEncode = UnityEngine.PlayerPrefs.GetString(keyEncode);
        // PlayerPrefs returns an empty string for a missing key, so absent and empty values both
        // read back as empty.
        if (valueEncode.Length == 0)
        {
            return "";
        }
        else
        {
            return MyPlayerPrefs.Decrypt(valueEncode);
        }
    }

    private static string Encrypt(string plainText)
    {
        byte[] byKey = ASCIIEncoding.UTF8.GetBytes(key);
        RijndaelManaged rijndaelManaged = new RijndaelManaged();
        rijndaelManaged.Key = byKey;
        rijndaelManaged.Mode = CipherMode.ECB;
        rijndaelManaged.Padding = PaddingMode.PKCS7;
        ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor();
        byte[] inputBuffer = UTF8Encoding.UTF8.GetBytes(plainText);
        byte[] bResult = cryptoTransform.TransformFinalBlock(inputBuffer, 0, inputBuffer.Length);
        return Convert.ToBase64String(bResult, 0, bResult.Length);
    }

    private static string Decrypt(string cipherText)
    {
        byte[] byKey = ASCIIEncoding.UTF8.GetBytes(key);
        RijndaelManaged rijndaelManaged = new RijndaelManaged();
        rijndaelManaged.Key = byKey;
        rijndaelManaged.Mode = CipherMode.ECB;
        rijndaelManaged.Padding = PaddingMode.PKCS7;
        ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor();
        // Stored text that is not valid Base64 makes FromBase64String throw, and the exception
        // reaches the caller.
        byte[] inputBuffer = Convert.FromBase64String(cipherText);
        byte[] bResult = cryptoTransform.TransformFinalBlock(inputBuffer, 0, inputBuffer.Length);
        return UTF8Encoding.UTF8.GetString(bResult, 0, bResult.Length);
    }
}
