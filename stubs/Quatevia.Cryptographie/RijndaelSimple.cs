// Stand-in for the maker's Quatevia.Cryptographie assembly, which no registry serves.
// It encrypts and decrypts for real: AES (Rijndael with 128-bit blocks), the key being
// the SHA-256 of the key string's UTF-8 bytes, the IV written in front of the cipher
// bytes, the whole carried as Base64 text.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Quatevia.Cryptographie
{
    public class RijndaelSimple
    {
        public string crypterChaine(string cle, string chaine)
        {
            using (Aes aes = CreerAes(cle))
            {
                aes.GenerateIV();
                byte[] chiffre = aes.EncryptCbc(Encoding.UTF8.GetBytes(chaine), aes.IV);
                byte[] donnees = new byte[aes.IV.Length + chiffre.Length];
                aes.IV.CopyTo(donnees, 0);
                chiffre.CopyTo(donnees, aes.IV.Length);
                return Convert.ToBase64String(donnees);
            }
        }

        public string decrypterChaine(string cle, string chaine)
        {
            byte[] donnees = Convert.FromBase64String(chaine);
            using (Aes aes = CreerAes(cle))
            {
                int tailleIv = aes.BlockSize / 8;
                byte[] iv = new byte[tailleIv];
                Array.Copy(donnees, iv, tailleIv);
                byte[] clair = aes.DecryptCbc(new ReadOnlySpan<byte>(donnees, tailleIv, donnees.Length - tailleIv), iv);
                return Encoding.UTF8.GetString(clair);
            }
        }

        private static Aes CreerAes(string cle)
        {
            Aes aes = Aes.Create();
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(cle));
            return aes;
        }
    }
}
