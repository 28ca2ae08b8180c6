using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// The DES helpers use only the first 8 characters of the key, encoded as UTF-8, with the fixed
/// Keys array as the IV.
/// </summary>
public static class StrHadle {
    //密钥数组
    static byte[] Keys = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

    /// <summary>
    /// DES加密
    /// </summary>
    /// <param name="encryptString"></param>
    /// <param name="encryptKey"></param>
    /// <returns></returns>
    public static string EncryptDES(string encryptString, string encryptKey) {
        // A key shorter than 8 characters makes Substring throw. Characters that encode to more
        // than one byte give a key longer than the 8 bytes DES takes.
        try {
            //把密钥转换成字节数组
            byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
            //声明 IV
            byte[] rgbIV = Keys;
            //把字符串放到byte数组中  
            byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(encryptString);
            //创建DES实例
            DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
            //创建内存流
            System.IO.MemoryStream mStream = new System.IO.MemoryStream();
            //将数据转化为加密流
            CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            //向加密流写入数据  
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            //清空缓存区并写入下层
            cStream.FlushFinalBlock();
            //返回字符串
            return System.Convert.ToBase64String(mStream.ToArray());
        }
        catch {
            // Any failure returns the input unchanged, so the result alone does not show whether
            // encryption happened.
            return encryptString;
        }
    }

    /// <summary>
    /// DES解密
    /// </summary>
    /// <param name="decryptString"></param>
    /// <param name="decryptKey"></param>
    /// <returns></returns>
    public static string DecryptDES(string decryptString, string decryptKey) {
        // Expects Base64 text produced by EncryptDES with the same first 8 key characters.
        try {
            //把密钥转换成字节数组
            byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
            //声明IV
            byte[] rgbIV = Keys;
            //把加密文件转换为字节数组
            byte[] inputByteArray = System.Convert.FromBase64String(decryptString);
            //建立DES实例
            DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
            //创建内存流
            System.IO.MemoryStream mStream = new System.IO.MemoryStream();
            //创建解密加密流
            CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            //写入解密流
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            //清空缓存，写入下层
            cStream.FlushFinalBlock();
            //返回数据
            return System.Text.Encoding.UTF8.GetString(mStream.ToArray());
        }
        catch (System.Exception ex) {
            Debug.Log("Exception:" + ex.Message);
            // Bad Base64, a wrong key or bad padding logs the error and returns the input as is.
            return decryptString;
        }
    }

    /// <summary>
    /// MD5加密
    /// </summary>
    /// <param name="md5Hash"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    public static string GetMD5Hash(MD5 md5Hash, string input) {
        // Convert the input string to a byte array and compute the hash.
        byte[] data = md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));

        // Create a new Stringbuilder to collect the bytes
        // and create a string.
        System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

        // Loop through each byte of the hashed data 
        // and format each one as a hexadecimal string.
        for (int i = 0; i < data.Length; i++)
        {
            // x2 gives two lowercase hex digits per byte, so an MD5 hash becomes 32 characters.
            sBuilder.Append(data[i].ToString("x2"));
        }

        // Return the hexadecimal string.
        return sBuilder.ToString();
    }
}
