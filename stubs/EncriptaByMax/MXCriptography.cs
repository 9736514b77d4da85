// Stand-in for the maker's EncriptaByMax library, which no registry serves: only the member
// that the site calls. EncriptarCadena encrypts with AES (key and IV are the UTF-8 bytes of the
// two strings, 32 and 16 characters) and returns the cipher text in Base64.
using System;
using System.Security.Cryptography;
using System.Text;

namespace EncriptaByMax
{
    public class MXCriptography
    {
        public string EncriptarCadena(string cadena, string key, string iv)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform cifrador = aes.CreateEncryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)))
            {
                byte[] datos = Encoding.UTF8.GetBytes(cadena);
                return Convert.ToBase64String(cifrador.TransformFinalBlock(datos, 0, datos.Length));
            }
        }
    }
}
