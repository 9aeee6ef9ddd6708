/*
 * Static helpers for MD5 hashing, DES encryption of strings, a Unix timestamp, and replacing
 * marked UI texts with entries from a string table. The DES pair derives both key and IV from the
 * key text alone, using Rfc2898DeriveBytes salted with the key's own MD5, so the same key text
 * gives the same key and IV in both methods.
 */
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using System;
using UnityEngine.UI;
using System.IO;


public class StringTools {
    public static byte[] HashByMD5(string source) {
        MD5CryptoServiceProvider MD5Csp = new MD5CryptoServiceProvider(); 
        byte[] m_Buffer = MD5Csp.ComputeHash(Encoding.UTF8.GetBytes(source));
        return m_Buffer;
    }

    public static string GetMD5ToString(string source) {
        byte[] bytes = HashByMD5(source);
        // Lowercase hex of the 16 hash bytes with no separators, so 32 characters.
        return BitConverter.ToString(bytes).Replace("-", string.Empty).ToLower();
    }
    public static string EncryptByDES(string source, string key,string iv) {
        var provider = new DESCryptoServiceProvider();
        var pdb = new Rfc2898DeriveBytes(key, HashByMD5(key));
        // DES has 64-bit key and block sizes, so the first 8 derived bytes become the key and the
        // next 8 the IV; DecryptByDES draws them in the same order.
        provider.Key = pdb.GetBytes(provider.KeySize / 8);
        provider.IV = pdb.GetBytes(provider.BlockSize / 8);
        var bytes = Encoding.UTF8.GetBytes(source);
        using (var stream = new MemoryStream()) {
            using (var crypto = new CryptoStream(stream, provider.CreateEncryptor(), CryptoStreamMode.Write)) {
                crypto.Write(bytes, 0, bytes.Length);
                crypto.FlushFinalBlock();
                return System.Convert.ToBase64String(stream.ToArray());
            }
        }
    }

    public static string DecryptByDES(string encrypted, string key, string iv) {
        var provider = new DESCryptoServiceProvider();
        var pdb = new Rfc2898DeriveBytes(key, HashByMD5(key));
        provider.Key = pdb.GetBytes(provider.KeySize / 8);
        provider.IV = pdb.GetBytes(provider.BlockSize / 8);
        // Expects the Base64 text from EncryptByDES made with the same key text.
        var bytes = System.Convert.FromBase64String(encrypted);
        using (var stream = new MemoryStream()) {
            using (var crypto = new CryptoStream(stream, provider.CreateDecryptor(), CryptoStreamMode.Write)) {
                crypto.Write(bytes, 0, bytes.Length);
                crypto.FlushFinalBlock();
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
    public static string GetUnixTimeStamp() {
        // Whole seconds since the Unix epoch in UTC, cut to an int.
        int unixTimeStamp = (int)(System.DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
        return unixTimeStamp.ToString();
    }

    public static void StringTableConver(GameObject obj) {
        // true also collects texts on inactive children.
        Text[] texts = obj.GetComponentsInChildren<Text>(true);
        for (int i = 0; i < texts.Length; i++) {
            // Texts longer than five characters that start and end with @ are keys, e.g. @10023@
            // becomes the string for id 10023; every @ is removed, and the rest must parse as an
            // int or int.Parse throws.
            if (texts[i].text.Length > 5 && texts[i].text.Substring(0, 1) == "@" && texts[i].text.Substring(texts[i].text.Length - 1, 1) == "@") {
                string str = texts[i].text.Replace("@", string.Empty);
                texts[i].text = StringTable_AMFConfig.instance.GetString(int.Parse(str));
            }
        }
    }
}
