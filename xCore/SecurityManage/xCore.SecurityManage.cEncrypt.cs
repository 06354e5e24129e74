using System;
using System.Security.Cryptography;
using System.Text;

namespace xCore.SecurityManage
{
    /// <summary>
    /// Cifrado simetrico de textos con una clave, en base64.
    /// </summary>
    public class cEncrypt
    {
        public enum SymmProvEnum
        {
            DES
        }

        SymmetricAlgorithm algoritmo;

        public cEncrypt(SymmProvEnum proveedor)
        {
            // DES es el unico proveedor.
            algoritmo = DES.Create();
        }

        public string Encrypt(string texto, string password)
        {
            byte[] datos = Encoding.UTF8.GetBytes(texto);
            return Convert.ToBase64String(transformar(algoritmo.CreateEncryptor, password, datos));
        }

        public string Decrypt(string texto, string password)
        {
            byte[] datos = Convert.FromBase64String(texto);
            return Encoding.UTF8.GetString(transformar(algoritmo.CreateDecryptor, password, datos));
        }

        /// <summary>
        /// La clave y el IV son las dos mitades del MD5 de la password.
        /// </summary>
        private static byte[] transformar(Func<byte[], byte[], ICryptoTransform> crear, string password, byte[] datos)
        {
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(password));
            }
            byte[] key = new byte[8];
            byte[] iv = new byte[8];
            Array.Copy(hash, 0, key, 0, 8);
            Array.Copy(hash, 8, iv, 0, 8);
            using (ICryptoTransform transform = crear(key, iv))
            {
                return transform.TransformFinalBlock(datos, 0, datos.Length);
            }
        }
    }
}
