/*
 * Encrypts and decrypts strings with Triple DES in ECB mode with PKCS7 padding, and passes the
 * result around as Base64. Both directions build the key the same way, as the MD5 digest of the
 * static hash string. Decrypt only undoes Encrypt when both use the same hash. SerializeObject is
 * a separate helper that writes any object to an XML string.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Xml.Serialization;

public class Cipher : MonoBehaviour {
    /// <summary>
    /// Changing this value changes the derived key, and text encrypted before the change will no
    /// longer decrypt.
    /// </summary>
    static string hash = "CIPHER_KEY_PLACEHOLDER";

    // Use this for initialization
    void Start() {
    }

    public static string Encrypt(string input)
    {
        byte[] data = Encoding.UTF8.GetBytes(input);
        using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
        {
            // MD5 gives 16 bytes, which Triple DES accepts as a two-part key.
            byte[] key = md5.ComputeHash(UTF8Encoding.UTF8.GetBytes(hash));
            using (TripleDESCryptoServiceProvider trip = new TripleDESCryptoServiceProvider() { Key = key, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
            {
                var tranform = trip.CreateEncryptor();
                // PKCS7 pads the data up to whole 8-byte blocks. A 5-byte input becomes 8 bytes,
                // which Base64 turns into 12 characters.
                byte[] result = tranform.TransformFinalBlock(data, 0, data.Length);
                return Convert.ToBase64String(result, 0, result.Length);
            }
        }
    }

    public static string Decrypt(string input)
    {
        // Malformed Base64 throws FormatException here. Data made with a different key usually
        // fails the padding check in TransformFinalBlock with a CryptographicException.
        byte[] data = Convert.FromBase64String(input);
        using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
        {
            byte[] key = md5.ComputeHash(UTF8Encoding.UTF8.GetBytes(hash));
            using (TripleDESCryptoServiceProvider trip = new TripleDESCryptoServiceProvider() { Key = key, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
            {
                var tranform = trip.CreateDecryptor();
                byte[] results = tranform.TransformFinalBlock(data, 0, data.Length);
                return Encoding.UTF8.GetString(results);
            }
        }
    }

    public static string SerializeObject<T>(T toSerialize) {
        // Builds the serializer from the runtime type, so a derived instance is written with its
        // own fields. A null argument throws NullReferenceException here.
        XmlSerializer xmlSerializer = new XmlSerializer(toSerialize.GetType());

        using (StringWriter textWriter = new StringWriter()) {
            xmlSerializer.Serialize(textWriter, toSerialize);
            return textWriter.ToString();
        }
    }
}
