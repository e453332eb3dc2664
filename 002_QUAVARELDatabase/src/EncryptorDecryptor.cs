using System;
using System.Text;

namespace QUAVAREL.Database
{
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Static Rijndael helpers. Every password overload derives its key and IV the same way, so
    /// data from an Encrypt overload must go back through the matching Decrypt overload with the
    /// same password.
    /// </summary>
    public class EncryptorDecryptor
    {

        //Private Default Encryption Key with which to encrypt anything if no other key is provided
        private static string DefaultK = "DEFAULT_KEY_PLACEHOLDER";

        //Encryption

        /// <summary>
        /// This function Encrypts an Array of bytes using the Rijndael Encryption algorithm with the provided Key and IV
        /// </summary>
        /// <param name="clearData">The array of bytes to encrypt</param>
        /// <param name="Key">The key to use for the encryption</param>
        /// <param name="IV">The IV to use for the encryption</param>
        /// <returns>The Encrypted Bytes</returns>
        public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV) 
        {
            // Null or empty input returns null rather than an empty array, so callers must handle
            // null. Key must be 16, 24 or 32 bytes and IV 16 bytes (the default 128-bit block), or
            // the setters throw.
            if (clearData == null || clearData.Length == 0)
                return null;

            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            // Close flushes the final padded block into ms, so reading ms before this loses the
            // last block. With the default PKCS7 padding the output is always whole 16-byte
            // blocks: 5 bytes in gives 16 out, and 16 in gives 32.
            cs.Close();
            // ToArray still works after CryptoStream.Close has also closed the MemoryStream.
            byte[] encryptedData = ms.ToArray();
            return encryptedData;
        }

        /// <summary>
        /// This function Encrypts a string using the Rijndael Encryption algorithm and the default static key
        /// </summary>
        /// <param name="clearText">String to encrypt</param>
        /// <returns></returns>
        public static string Encrypt(string clearText) { return Encrypt(clearText, DefaultK); }

        /// <summary>
        /// This function Encrypts a string using the Rijndael Encryption algorithm and the Password provided
        /// </summary>
        /// <param name="clearText">The string to encrypt</param>
        /// <param name="Password">The string Password to use for the encryption</param>
        /// <returns>The encrypted string</returns>
        public static string Encrypt(string clearText, string Password)
        {

            // Null or empty text returns null instead of ciphertext for an empty string.
            if (clearText == null || clearText.Length == 0)
                return null;
            // Encoding.Unicode is UTF-16, two bytes per character. For example "abc" becomes 6
            // bytes, then one 16-byte block, then 24 Base64 characters. Decrypt(string, string)
            // must decode with the same encoding.
            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            // These salt bytes must stay identical in every overload. Changing them here alone
            // makes earlier output undecryptable.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            // Order matters. The first GetBytes(32) is the key, and the next GetBytes(16)
            // continues the same derived stream for the IV. Swapping the calls changes both
            // values.
            byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            return Convert.ToBase64String(encryptedData);
        }

        /// <summary>
        /// This function Encrypts an Array of bytes using the Rijndael Encryption algorithm and the provided password
        /// </summary>
        /// <param name="clearData">The Array of bytes to encrypt</param>
        /// <param name="Password">The string password to use for the encryption</param>
        /// <returns>Encrypted bytes</returns>
        public static byte[] Encrypt(byte[] clearData, string Password) 
        {

            if (clearData == null || clearData.Length == 0)
                return null;
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }
       
        /// <summary>
        /// This function Encrypts an file using the Rijndael Encryption algorithm and the provided password
        /// </summary>
        /// <param name="fileIn">Path to the file to encrypt</param>
        /// <param name="fileOut">Path to store the encrypted file</param>
        /// <param name="Password">The string password to use for the encryption</param>
        public static void Encrypt(string fileIn, string fileOut, string Password)
        {
            // A null or empty fileIn returns before fileOut is created or truncated.
            if (fileIn == null || fileIn.Length == 0)
                return;
            // create streams for input and output files

            FileStream ifs = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
            // FileMode.Create overwrites any existing output file.
            FileStream ofs = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
            // create key and initialization vector based on password
            PasswordDeriveBytes pdb =
              new PasswordDeriveBytes(Password,
                new byte[]{0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00,
            0x00});
            // fill algorithm object with key and initialization vector
            Rijndael alg = Rijndael.Create();
            // The key and IV are taken in the same order as in the byte overloads. A file written
            // here therefore equals Encrypt(bytes, Password) over its whole contents and can be
            // read back with Decrypt(byte[], string).
            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);

            // create encrypted output stream
            CryptoStream cs =
              new CryptoStream(ofs, alg.CreateEncryptor(),
                CryptoStreamMode.Write);
            // read 4096 bytes from the input stream,
            // encrypt them, write them to the output stream
            // until we've read the entire file.
            int bufferSize = 4096;
            byte[] extBuf = new byte[bufferSize];
            int nRead = 0;
            do
            {
                // A short read is written as-is. The final pass reads 0 bytes, writes nothing and
                // ends the loop.
                nRead = ifs.Read(extBuf, 0, bufferSize);
                cs.Write(extBuf, 0, nRead);
            } while (nRead != 0);
            // Closing the CryptoStream writes the final padded block and also closes ofs.
            cs.Close();
            ifs.Close();

        }

        //Decryption

        /// <summary>
        /// This function decrypts a byte array using the provide Key, and IV
        /// </summary>
        /// <param name="cipherData">The encrypted data to decrypt</param>
        /// <param name="Key">The Key to use for decrypting</param>
        /// <param name="IV">The IV to use for decrypting</param>
        /// <returns>The clear decrypted bytes</returns>
        public static byte[] Decrypt( byte[] cipherData, byte[] Key, byte[] IV)
        {
            // Same rule as encryption: null or empty input returns null, and Key and IV sizes must
            // match what Rijndael accepts.
            if (cipherData == null || cipherData.Length == 0)
                return null;
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            // Close strips the padding from the final block. A wrong key or altered data usually
            // surfaces here as a CryptographicException, not at Write.
            cs.Close();
            byte[] decryptedData = ms.ToArray();
            return decryptedData;
        }

        /// <summary>
        /// This function decrypts a string using the predefined password.
        /// </summary>
        /// <param name="clearText">The string to decrypt</param>
        /// <returns>The decrypted string</returns>
        public static string Decrypt(string clearText) { return Decrypt(clearText, DefaultK); }

        /// <summary>
        /// This function Decrypts a string using the Rijndael decryption algorithm and the provide password.
        /// </summary>
        /// <param name="cipherText">The string to decrypt</param>
        /// <param name="Password">The string password to use for the decryption</param>
        /// <returns>Tge decrypted string</returns>
        public static string Decrypt(string cipherText, string Password)
        {

            if (cipherText == null || cipherText.Length == 0)
                return null;

            // Throws FormatException for text that is not valid Base64, before any key is derived.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            // The key and IV must be derived in the same order as in Encrypt(string, string), or
            // decryption fails or yields wrong bytes.
            byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            // Must use the same Encoding.Unicode as Encrypt(string, string). Bytes produced any
            // other way decode to the wrong text.
            string temp = System.Text.Encoding.Unicode.GetString(decryptedData);
            return temp;
        }

        /// <summary>
        /// This function Decrypts an array of byte using the Rijndael encryption algorithm and the provided password.
        /// </summary>
        /// <param name="cipherData"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static byte[] Decrypt(byte[] cipherData, string Password) 
        {

            if (cipherData == null || cipherData.Length == 0)
                return null;
            // Same salt and key-then-IV order as Encrypt(byte[], string). Its output and an
            // encrypted file's bytes both decrypt here.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>
        /// This function decrypts an existing file and stores it in a provided path. It uses the Rijndael decryption algorithm and the
        /// provided password.
        /// </summary>
        /// <param name="fileIn">The path to the file to decrypt</param>
        /// <param name="fileOut">The path to sooe the decrypted file</param>
        /// <param name="Password">The password to use for the decryption</param>
        public static void Decrypt(string fileIn, string fileOut, string Password)
        {
            // A null or empty fileIn returns before fileOut is created or truncated.
            if (fileIn == null || fileIn.Length == 0)
                return;
            // create streams for input and output files

            FileStream ifs = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
            FileStream ofs = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
            // create key and initialization vector based on password
            PasswordDeriveBytes pdb =
              new PasswordDeriveBytes(Password,
                new byte[]{0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00,
            0x00});
            // fill algorithm object with key and initialization vector
            Rijndael alg = Rijndael.Create();
            // The key-then-IV order must match the file Encrypt overload for the output to be
            // readable.
            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);

            // create encrypted output stream
            CryptoStream cs =
              new CryptoStream(ofs, alg.CreateDecryptor(),
                CryptoStreamMode.Write);
            // read 4096 bytes from the input stream,
            // decrypt them, write them to the output stream
            // until we've read the entire file.
            int bufferSize = 4096;
            byte[] extBuf = new byte[bufferSize];
            int nRead = 0;
            do
            {
                nRead = ifs.Read(extBuf, 0, bufferSize);
                // The loop ends on the first 0-byte read. Padding is only checked when cs is
                // closed below.
                cs.Write(extBuf, 0, nRead);
            } while (nRead != 0);
            // A wrong password or truncated file usually throws here, after the earlier blocks
            // have already been written to fileOut. Close also closes ofs.
            cs.Close();
            ifs.Close();

        }

    }
}
