/*
 * Encrypts and decrypts strings with AES in CBC mode with PKCS7 padding, giving the cipher either
 * as uppercase hex (AesEncrypt and AesDecrypt) or as Base64 (the ByBase64 pair). It also hashes
 * strings to lowercase hex with MD5 or SHA-1. Each AES method builds its own RijndaelManaged
 * instance from the UTF-8 bytes of the key and the same fixed IV, so a string comes back only
 * through the decrypt method of the same pair with the same key. The hex pair uses byteToHexStr
 * and strToToHexByte to move between bytes and text, and Test runs one hex round trip and logs
 * each stage.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System;
using UnityEngine;
class EncryptHelper
{

    /// <summary>
    /// 测试程序
    /// </summary>
    public static void Test()
    {
        string password = "YOUR_32_CHAR_AES_KEY_PLACEHOLDER";
        //密钥长度256位
        string input = "C#AES加密字符串";
        Debug.Log("==============  256位AES加密  ============\n");
        Debug.Log("加密前的字符串：" + input);
        Debug.Log("密钥：" + password);
        string encrypt = AesEncrypt(input, password);
        Debug.Log("加密后的字符串：" + encrypt);
        input = AesDecrypt(encrypt, password);
        Debug.Log("解密后的字符串：" + input);
    }

    /// <summary>
    /// AES加密 256位 byte64
    /// </summary>
    /// <returns>The encrypt.</returns>
    /// <param name="encryptStr">需要加密的字符串.</param>
    /// <param name="key">32位长的验证码.</param>
    public static string AesEncryptByBase64(string encryptStr, string key)
    {
        //密钥数组
        byte[] keyArray = Encoding.UTF8.GetBytes(key);
        //需要加密的数组
        byte[] toEncryptArray = Encoding.UTF8.GetBytes(encryptStr);
        RijndaelManaged rDel = new RijndaelManaged();
        // The key is the raw UTF-8 bytes of the string, so it must encode to 16, 24 or 32 bytes or
        // the setter throws; 32 ASCII characters give the 256-bit key the summary names, while
        // non-ASCII characters take more than one byte each.
        rDel.Key = keyArray;
        //CBC模式
        rDel.Mode = CipherMode.CBC;
        //PKCS7补码
        rDel.Padding = PaddingMode.PKCS7;
        // A fixed all-zero IV, the same for encrypt and decrypt, so the output is only the cipher
        // blocks and decrypts again.
        rDel.IV = new byte[16];
        ICryptoTransform cTransform = rDel.CreateEncryptor();
        // PKCS7 always adds 1 to 16 bytes to reach a multiple of the 16-byte block, so a 5-byte
        // input gives 16 cipher bytes and a 16-byte input gives 32; Base64 then turns 16 bytes
        // into 24 characters.
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    /// <summary>
    /// AES解密
    /// </summary>
    /// <returns>The decrypt.</returns>
    /// <param name="decryptStr">加密字符串.</param>
    /// <param name="key">32位长的密钥.</param>
    public static string AesDecryptByBase64(string decryptStr, string key)
    {
        //密钥数组
        byte[] keyArray = Encoding.UTF8.GetBytes(key);
        // The text must be valid Base64, or FromBase64String throws before any decryption starts.
        byte[] toEncryptArray = Convert.FromBase64String(decryptStr);

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        //CBC模式
        rDel.Mode = CipherMode.CBC;
        //PKCS7补码
        rDel.Padding = PaddingMode.PKCS7;
        rDel.IV = new byte[16];
        ICryptoTransform cTransform = rDel.CreateDecryptor();
        // A wrong key, another IV or altered cipher text usually leaves bad PKCS7 padding in the
        // last block, and TransformFinalBlock then throws a CryptographicException instead of
        // returning text.
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        return Encoding.UTF8.GetString(resultArray);
    }

    /// <summary>
    /// AES加密 256位
    /// </summary>
    /// <returns>The encrypt.</returns>
    /// <param name="encryptStr">需要加密的字符串.</param>
    /// <param name="key">32位长的验证码.</param>
    public static string AesEncrypt(string encryptStr, string key)
    {
        //密钥数组
        byte[] keyArray = Encoding.UTF8.GetBytes(key);
        //需要加密的数组
        byte[] toEncryptArray = Encoding.UTF8.GetBytes(encryptStr);
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        //CBC模式
        rDel.Mode = CipherMode.CBC;
        //PKCS7补码
        rDel.Padding = PaddingMode.PKCS7;
        rDel.IV = new byte[16];
        ICryptoTransform cTransform = rDel.CreateEncryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        // The hex text is twice the cipher length, for example 32 characters for one 16-byte
        // block.
        return byteToHexStr(resultArray);//bin 2 hex
    }

    /// <summary>
    /// AES解密
    /// </summary>
    /// <returns>The decrypt.</returns>
    /// <param name="decryptStr">加密字符串.</param>
    /// <param name="key">32位长的密钥.</param>
    public static string AesDecrypt(string decryptStr, string key)
    {
        // The text is parsed as hex before decryption, so output of AesEncryptByBase64 cannot be
        // decrypted here.
        byte[] toEncryptArray = strToToHexByte(decryptStr);
        //密钥数组
        byte[] keyArray = Encoding.UTF8.GetBytes(key);

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        //CBC模式
        rDel.Mode = CipherMode.CBC;
        //PKCS7补码
        rDel.Padding = PaddingMode.PKCS7;
        rDel.IV = new byte[16];
        ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        return Encoding.UTF8.GetString(resultArray);
    }
    /// <summary>
    /// byte值转16进制字符串
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static string byteToHexStr(byte[] bytes)
    {
        string returnStr = string.Empty;
        if (bytes != null)
        {
            // Each byte becomes two uppercase hex digits, so {0x0F, 0xA0} gives "0FA0"; a null
            // array gives an empty string.
            for (int i = 0; i < bytes.Length; i++)
            {
                returnStr += bytes[i].ToString("X2");
            }
        }
        return returnStr;
    }

    /// <summary>
    /// 16进制字符串转值
    /// </summary>
    /// <param name="hexString"></param>
    /// <returns></returns>
    static byte[] strToToHexByte(string hexString)
    {
        // Spaces are removed first, so grouped text such as "0F A0" parses like "0FA0"; each
        // following pair of characters is read as one base-16 byte.
        hexString = hexString.Replace(" ", string.Empty);
        if ((hexString.Length % 2) != 0)
            hexString += " ";
        byte[] returnBytes = new byte[hexString.Length / 2];
        for (int i = 0; i < returnBytes.Length; i++)
            returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
        return returnBytes;
    }

    /// <summary>
    /// 16进制字符串转2进制字符串
    /// </summary>
    /// <param name="hexString"></param>
    /// <returns></returns>
    static string HexString2BinString(string hexString)
    {
        string result = String.Empty;
        foreach (char c in hexString)
        {
            // Each hex digit becomes its value, its binary digits are read back as a decimal
            // number and printed with four digits to restore leading zeros: '3' gives 3, "11", 11
            // and then "0011", and 'A' gives "1010".
            int v = Convert.ToInt32(c.ToString(), 16);
            int v2 = int.Parse(Convert.ToString(v, 2));
            result += string.Format("{0:d4}", v2);
        }
        return result;
    }
    
    public static String Md5(string str)
    {
        // Unlike Sha1, the bytes come from Encoding.Default, so the same string can hash
        // differently where the default encoding differs.
        byte[] result = Encoding.Default.GetBytes(str);
        var md5 = MD5.Create();
        byte[] output = md5.ComputeHash(result);
        var sb = new StringBuilder();
        // Each of the 16 hash bytes becomes two lowercase hex digits, giving a 32-character
        // string.
        foreach (var b in output) sb.Append(b.ToString("X2").ToLower()); //16进制
        return sb.ToString();
    }

    public static string Sha1(string str)
    {
        byte[] result = Encoding.UTF8.GetBytes(str);

        var sha1 = System.Security.Cryptography.SHA1.Create();

        var output = sha1.ComputeHash(result);
        var sb = new StringBuilder();
        // SHA-1 yields 20 bytes, so the result is 40 lowercase hex characters.
        foreach (var b in output) sb.Append(b.ToString("X2").ToLower()); //16进制
        return sb.ToString();
    }
}
