using System.IO;
using System.Text;
using UtfUnknown;

namespace QuabeRa.Helper
{
    /// <summary>
    /// Detects the character encoding of text held in files and byte arrays
    /// </summary>
    public static class EncodingHelper
    {
        /// <summary>
        /// Detects the encoding of a text file
        /// </summary>
        /// <param name="filePath">the file to read</param>
        /// <returns>the detected encoding, or null when none is found</returns>
        public static Encoding DetectTextFileEncoding(string filePath)
        {
            return DetectTextByteArrayEncoding(File.ReadAllBytes(filePath));
        }

        /// <summary>
        /// Detects the encoding of text held in a byte array
        /// </summary>
        /// <param name="data">the text bytes</param>
        /// <returns>the detected encoding, or null when none is found</returns>
        public static Encoding DetectTextByteArrayEncoding(byte[] data)
        {
            DetectionResult result = CharsetDetector.DetectFromBytes(data);
            return result.Detected == null ? null : result.Detected.Encoding;
        }

        /// <summary>
        /// Reads a byte array as text in its detected encoding, or in the given one when none is
        /// detected; a byte order mark is not part of the text
        /// </summary>
        /// <param name="data">the text bytes</param>
        /// <param name="defaultEncoding">the encoding to use when none is detected</param>
        /// <returns>the text</returns>
        public static string GetStringFromByteArray(byte[] data, Encoding defaultEncoding)
        {
            Encoding encoding = DetectTextByteArrayEncoding(data) ?? defaultEncoding;
            using (StreamReader reader = new StreamReader(new MemoryStream(data), encoding, true))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
