// Stand-in for the Windows COM objects CDO.Message and ADODB.Stream as the report code uses them: writes a real MHT (MIME multipart/related) of an HTML page and the images it links.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace CDO
{
    public enum CdoMHTMLFlags
    {
        cdoSuppressNone = 0,
        cdoSuppressImages = 1,
        cdoSuppressAll = 31
    }

    /// <summary>A message whose body is built from a web page and the files it links.</summary>
    public class Message
    {
        private string mMime = string.Empty;

        /// <summary>
        /// The value is only stored: the body is always written as MIME. In CDO this property
        /// chooses between MIME and UUENCODE formatting.
        /// </summary>
        public bool MimeFormatted { get; set; }

        /// <summary>Reads the page at url (file URL or path) and packs it with its linked images (img/background/link href).</summary>
        public void CreateMHTMLBody(string url, CdoMHTMLFlags flags, string userName, string password)
        {
            // Unlike CDO, which can also fetch http pages and use userName and password to log on
            // to them, this stub reads only a local path or file URL and ignores both credentials.
            string htmlPath = ToPath(url);
            string html = File.ReadAllText(htmlPath);
            string folder = Path.GetDirectoryName(Path.GetFullPath(htmlPath));
            string boundary = "----=_NextPart_" + Guid.NewGuid().ToString("N");
            var sb = new StringBuilder();
            sb.Append("From: <Saved by the scope>\r\n");
            sb.Append("Subject: ").Append(Path.GetFileNameWithoutExtension(htmlPath)).Append("\r\n");
            sb.Append("Date: ").Append(DateTime.Now.ToString("r")).Append("\r\n");
            sb.Append("MIME-Version: 1.0\r\n");
            sb.Append("Content-Type: multipart/related; boundary=\"").Append(boundary).Append("\"; type=\"text/html\"\r\n\r\n");
            sb.Append("This is a multi-part message in MIME format.\r\n\r\n");
            AppendPart(sb, boundary, "text/html; charset=\"utf-8\"", FileUrl(Path.GetFullPath(htmlPath)), Encoding.UTF8.GetBytes(html));

            // Any flag other than cdoSuppressNone, including cdoSuppressImages alone, leaves out
            // every linked file here. CDO leaves out only the kinds of content that the set flags
            // name.
            if (flags == CdoMHTMLFlags.cdoSuppressNone)
            {
                var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (Match m in Regex.Matches(html, "(?:src|background|href)\\s*=\\s*(?:\"([^\"]*)\"|'([^']*)'|([^\"'\\s>]+))", RegexOptions.IgnoreCase))
                {
                    string link = m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value;
                    if (Regex.IsMatch(link, "^(https?|mailto|javascript|data):", RegexOptions.IgnoreCase) || link.StartsWith("#")) continue;
                    string path = Regex.IsMatch(link, "^file:", RegexOptions.IgnoreCase) ? ToPath(link)
                        : Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(link).Replace('\\', Path.DirectorySeparatorChar)));
                    if (!File.Exists(path) || !seen.Add(path) || path.EndsWith(".htm", StringComparison.OrdinalIgnoreCase)
                        || path.EndsWith(".html", StringComparison.OrdinalIgnoreCase)) continue;
                    AppendPart(sb, boundary, ContentType(path), FileUrl(path), File.ReadAllBytes(path));
                }
            }
            sb.Append("--").Append(boundary).Append("--\r\n");
            mMime = sb.ToString();
        }

        public ADODB.Stream GetStream()
        {
            return new ADODB.Stream(mMime);
        }

        private static void AppendPart(StringBuilder sb, string boundary, string contentType, string location, byte[] content)
        {
            sb.Append("--").Append(boundary).Append("\r\n");
            sb.Append("Content-Type: ").Append(contentType).Append("\r\n");
            sb.Append("Content-Transfer-Encoding: base64\r\n");
            sb.Append("Content-Location: ").Append(location).Append("\r\n\r\n");
            sb.Append(Convert.ToBase64String(content, Base64FormattingOptions.InsertLineBreaks)).Append("\r\n\r\n");
        }

        private static string ContentType(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".png": return "image/png";
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".gif": return "image/gif";
                case ".bmp": return "image/bmp";
                case ".css": return "text/css";
                case ".xsl":
                case ".xml": return "text/xml";
                default: return "application/octet-stream";
            }
        }

        private static string FileUrl(string path)
        {
            return new Uri(path).AbsoluteUri;
        }

        private static string ToPath(string url)
        {
            if (!url.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) return url;
            string path = Uri.UnescapeDataString(url.Substring(5)).TrimStart('/');
            // "file:///C:\x" on Windows; "file:////tmp/x" or "file:///tmp/x" elsewhere.
            return Path.DirectorySeparatorChar == '/' ? "/" + path : path;
        }
    }
}

namespace ADODB
{
    public enum SaveOptionsEnum
    {
        adSaveCreateNotExist = 1,
        adSaveCreateOverWrite = 2
    }

    /// <summary>The text of a message, saved to a file.</summary>
    public class Stream
    {
        private readonly string mText;

        public Stream(string text) { mText = text; }

        public void SaveToFile(string fileName, SaveOptionsEnum options)
        {
            if (options == SaveOptionsEnum.adSaveCreateNotExist && File.Exists(fileName))
                throw new IOException("File exists: " + fileName);
            File.WriteAllText(fileName, mText, new UTF8Encoding(false));
        }

        public void Flush() { }

        /// <summary>
        /// Flush and Close do nothing here, so the stream can still be saved after Close. An
        /// ADODB.Stream gives an error when it is used after being closed.
        /// </summary>
        public void Close() { }
    }
}
