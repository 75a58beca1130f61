/*
 * Implements RC4 over UTF-16 characters. Each call rebuilds the 256-byte state from the key, then
 * XORs each character of Text with the next keystream byte, so running it twice with the same key
 * returns the input. Outputs can hold control or unprintable characters, which the hex helpers
 * turn into plain hex text and back.
 */
using System.Text;

namespace DPSApp2
{
    /// <summary>
    /// RC4 stream cipher over the characters of Text; the same call encrypts and decrypts.
    /// </summary>
    class RC4
    {
        private readonly string fKey;

        public string Text { get; set; }

        public RC4(string key)
        {
            fKey = key;
        }

        public string EnDeCrypt()
        {
            byte[] box = new byte[256];
            for (int i = 0; i < 256; i++)
                box[i] = (byte)i;

            for (int i = 0, j = 0; i < 256; i++)
            {
                // Each key character adds its full char value, and & 0xFF keeps j within 0 to 255.
                // An empty key makes the modulo throw DivideByZeroException.
                j = (j + box[i] + fKey[i % fKey.Length]) & 0xFF;
                byte swap = box[i];
                box[i] = box[j];
                box[j] = swap;
            }

            StringBuilder result = new StringBuilder(Text.Length);
            for (int n = 0, i = 0, j = 0; n < Text.Length; n++)
            {
                i = (i + 1) & 0xFF;
                j = (j + box[i]) & 0xFF;
                byte swap = box[i];
                box[i] = box[j];
                box[j] = swap;
                // The keystream byte is at most 255, so only the low eight bits of each character
                // change.
                result.Append((char)(Text[n] ^ box[(box[i] + box[j]) & 0xFF]));
            }
            return result.ToString();
        }

        // Four hex digits a character, so any character survives the round trip.
        public static string StrToHexStr(string str)
        {
            StringBuilder hex = new StringBuilder(str.Length * 4);
            foreach (char c in str)
                hex.Append(((int)c).ToString("X4"));
            return hex.ToString();
        }

        public static string HexStrToStr(string hex)
        {
            StringBuilder str = new StringBuilder(hex.Length / 4);
            // Trailing digits that do not make a full group of four are ignored, so 0041004 gives
            // A.
            for (int i = 0; i + 4 <= hex.Length; i += 4)
                str.Append((char)System.Convert.ToInt32(hex.Substring(i, 4), 16));
            return str.ToString();
        }
    }
}
