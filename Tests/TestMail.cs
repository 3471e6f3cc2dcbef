using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PELNODEX.Tests
{
    /// <summary>
    /// The mails of the site's pickup folder (Web/web.config), and tags that keep each test's
    /// data apart.
    /// </summary>
    public static class TestMail
    {
        public const string Folder = "/tmp/pelnodex-mail";

        public static string NewTag()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// The decoded text of the mails sent to the address.
        /// </summary>
        public static string[] MailsTo(string address)
        {
            return Directory.GetFiles(Folder, "*.eml").Select(File.ReadAllText)
                .Where(mail => mail.Contains(address)).Select(Decode).ToArray();
        }

        /// <summary>
        /// Headers as they are, then each base64 or quoted-printable body decoded as UTF-8.
        /// </summary>
        private static string Decode(string mail)
        {
            int split = mail.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            string headers = mail.Substring(0, split);
            string body = mail.Substring(split + 4);
            if (Regex.IsMatch(headers, "Content-Transfer-Encoding: base64", RegexOptions.IgnoreCase))
            {
                body = Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Replace(body, @"\s", "")));
            }
            else if (Regex.IsMatch(headers, "Content-Transfer-Encoding: quoted-printable", RegexOptions.IgnoreCase))
            {
                byte[] bytes = Regex.Replace(body, "=\r\n", "").Select(c => (byte)c).ToArray();
                body = Encoding.UTF8.GetString(DecodeQuotedPrintable(bytes));
            }
            return headers + "\r\n\r\n" + body;
        }

        private static byte[] DecodeQuotedPrintable(byte[] text)
        {
            MemoryStream output = new MemoryStream();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '=' && i + 2 < text.Length)
                {
                    output.WriteByte(Convert.ToByte(Encoding.ASCII.GetString(text, i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    output.WriteByte(text[i]);
                }
            }
            return output.ToArray();
        }
    }
}
