using System.Security.Cryptography;

namespace Konverter.Core
{
    /// <summary>
    /// Decrypts activation codes with the program maker's key. The key is not part of this source,
    /// so no activation code can be decrypted and the program runs as FREE.
    /// </summary>
    public static class RSA
    {
        public static byte[] Decrypt(byte[] titkositott)
        {
            throw new CryptographicException("Az aktiváló kód ellenőrzéséhez szükséges kulcs nem áll rendelkezésre.");
        }
    }
}
