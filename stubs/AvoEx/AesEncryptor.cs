// Stand-in for AvoEx's AES encryptor: no decoder is written, so Decrypt returns its input unchanged.
namespace AvoEx
{
    public static class AesEncryptor
    {
        public static byte[] Decrypt(byte[] data) { return data; }
    }
}
