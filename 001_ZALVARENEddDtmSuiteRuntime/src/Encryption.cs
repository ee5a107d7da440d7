/*
 * Encrypts and decrypts strings with Rijndael under a key and IV derived from a password, and also
 * supplies SHA-256 hashing and random bytes. The public string methods encode text as UTF-16 and
 * take 32 key bytes, then 16 IV bytes, from one PasswordDeriveBytes instance before calling the
 * private byte-array helpers. The Base64 output of EncryptString is the input that DecryptString
 * expects. Both directions must use the same derivation order and salt, or the key and IV will not
 * match.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZALVAREN.EddDtmSuite.Runtime {
    public class Encryption {
        static byte[] EncryptString(byte[] clearText, byte[] Key, byte[] IV) {
            var ms = new MemoryStream();
            var alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            var cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearText, 0, clearText.Length);
            // Closing the CryptoStream writes the final padded block into ms, so ms must be read
            // only after this.
            cs.Close();
            return ms.ToArray();
        }

        public static string EncryptString(string clearText, string Password) {
            if (clearText == null) {
                // Null is treated as empty text, so its round trip returns an empty string rather
                // than null.
                clearText = "";
            }

            var clearBytes = Encoding.Unicode.GetBytes(clearText);
            var pdb = new PasswordDeriveBytes(Password,
                new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});
            return System.Convert.ToBase64String(EncryptString(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16)));
        }

        static byte[] DecryptString(byte[] cipherData, byte[] Key, byte[] IV) {
            var ms = new MemoryStream();
            var alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            var cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            cs.Close();
            return ms.ToArray();
        }

        public static string DecryptString(string cipherText, string Password) {
            // FromBase64String throws FormatException on text that is not valid Base64.
            var cipherBytes = System.Convert.FromBase64String(cipherText);
            var pdb = new PasswordDeriveBytes(Password,
                new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});
            var decryptedData = DecryptString(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            return Encoding.Unicode.GetString(decryptedData);
        }

        public static byte[] CreateHash(byte[] data) {
            using (var sha256 = SHA256.Create()) {
                return sha256.ComputeHash(data);
            }
        }


        public static byte[] CreateRandomNumber(int byteLength) {
            if (byteLength < 1) {
                // A length of zero or less returns null rather than an empty array, so callers
                // must check for it.
                return null;
            }

            var random = new byte[byteLength];
            (new RNGCryptoServiceProvider()).GetBytes(random);
            return random;
        }
    }
}
