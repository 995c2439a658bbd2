/*
 * Encrypts and decrypts strings with RSA, using keys held as XML key strings. Encrypt turns UTF-8
 * text into Base64 ciphertext with the public key, and Decrypt reverses this with the private key.
 * Each call builds its own RSACryptoServiceProvider and loads the key into it, so calls share no
 * state and need no order. CreateKey prints a newly generated key pair in the same XML form to the
 * console.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Thesis.Utility.Encryption {
    public class RSService {
        /// <summary>
        /// 仅支持 > 1024bit
        /// 非对称加密算法
        /// 私钥加密 公钥解密
        /// 公钥加密 私钥解密
        /// </summary>
        // 公钥
        private const string PublicKey = "<RSAKeyValue><Modulus>p0DgGJeKmmlQOjctFlX9XuYdrb4FKUpSgq8Pz+nLkXj5G8bnscmUH3CGFfYebKGQUiYsb9SzUWnREFJmQWj2PTw77GTd/Le45r1jIzyuLaMKL+fKsceFwi+6EeXBY66TuVY641LKkbXFltbk6e9kfl+OqfgO8pFyd6mcGRbzUA8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        // 私钥
        private const string PrivateKey = "YOUR_RSA_PRIVATE_KEY_XML";

        public RSService() {

        }

        /// <summary>
        /// 创建公钥私钥
        /// </summary>
        public void CreateKey() {
            // A new provider generates a random key pair. ToXmlString(false) writes only the
            // modulus and exponent; ToXmlString(true) adds the private parameters that Decrypt
            // needs.
            var rsa = new RSACryptoServiceProvider();
            string publickey = rsa.ToXmlString(false);
            string privatekey = rsa.ToXmlString(true);
            Console.WriteLine(string.Format("{0}:{1}", "publickey", publickey));
            Console.WriteLine(string.Format("{0}:{1}", "privatekey", privatekey));
        }

        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="sTxt"></param>
        /// <returns></returns>
        public string Encrypt(string sTxt) {
            // Null input returns null instead of throwing, but an empty string is still encrypted.
            if (sTxt != null) {
                string key = PublicKey;
                //创建编码对象
                UTF8Encoding ByteConverter = new UTF8Encoding();
                //将需加密的字符串转换为字节数组
                byte[] DataToEncrypt = ByteConverter.GetBytes(sTxt);
                //创建rsa对象
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                //设置RSA中的公私钥信息
                rsa.FromXmlString(key);

                //加密
                DataToEncrypt = rsa.Encrypt(DataToEncrypt, false);
                // With false, rsa.Encrypt uses PKCS#1 v1.5 padding, so the UTF-8 bytes can be at
                // most the key size in bytes minus 11, and longer text throws
                // CryptographicException. Base64 turns the binary ciphertext into a string.
                string Cryptograph = Convert.ToBase64String(DataToEncrypt);
                return Cryptograph;
            }
            return null;
        }

        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="sTxt"></param>
        /// <returns></returns>
        public string Decrypt(string sTxt) {
            if (sTxt != null) {
                string key = PrivateKey;
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                UTF8Encoding ByteConverter = new UTF8Encoding();
                // The input must be Base64 text as produced by Encrypt; malformed Base64 throws
                // FormatException before any key is loaded.
                byte[] DataToDecrypt = Convert.FromBase64String(sTxt);
                rsa.FromXmlString(key);
                //解密
                byte[] Result = rsa.Decrypt(DataToDecrypt, false);
                // The padding flag matches the one in Encrypt, and the bytes are read back as
                // UTF-8, the same encoding Encrypt used.
                string Source = ByteConverter.GetString(Result);
                return Source;
            }
            return null;
        }
    }
}
