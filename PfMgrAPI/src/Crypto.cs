using System;
using System.IO;
using System.Text;

namespace eNet
{
    /// <summary>
    /// The profile database's file format. The XML text is taken as UTF-8, every byte is XOR'd
    /// with a fixed key stream, and the result is written as one line of Base64 (ASCII). The key
    /// stream is the byte at bits 16-23 of each step of the 32-bit linear congruential generator
    /// x = x * 1103515245 + 12345, starting from KEY_SEED. Decode reverses the three steps, so
    /// EncryptFile followed by Decode gives back the same text.
    /// </summary>
    class Crypto
    {
        private const uint KEY_SEED = 0x454E4D50;

        /// <summary>
        /// Returns the text held in an encoded database file.
        /// </summary>
        public string Decode(string fileName)
        {
            byte[] dataBuffer = Convert.FromBase64String(File.ReadAllText(fileName, Encoding.ASCII));
            applyKeyStream(dataBuffer);
            return Encoding.UTF8.GetString(dataBuffer);
        }

        /// <summary>
        /// Encodes text and writes it over fileName.
        /// </summary>
        public void EncryptFile(string text, string fileName)
        {
            byte[] dataBuffer = Encoding.UTF8.GetBytes(text);
            applyKeyStream(dataBuffer);
            File.WriteAllText(fileName, Convert.ToBase64String(dataBuffer), Encoding.ASCII);
        }

        private static void applyKeyStream(byte[] dataBuffer)
        {
            uint uState = KEY_SEED;
            for (int i = 0; i < dataBuffer.Length; i++)
            {
                uState = uState * 1103515245 + 12345;
                dataBuffer[i] ^= (byte)(uState >> 16);
            }
        }
    }
}
