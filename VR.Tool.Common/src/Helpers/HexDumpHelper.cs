using System.Net;
using System.Text;

namespace VR.Tool.Common.Helpers;

public static class HexDumpHelper
{
    /// <summary>
    /// One line per bytesPerLine bytes: the offset as eight hex digits, the bytes in hex (the last
    /// line padded) and the bytes as text, with '.' for anything not printable ASCII. The dump view
    /// shows HTML, so the text is encoded inside a pre element, which keeps its lines and columns.
    /// </summary>
    public static string Dump(byte[] data, int bytesPerLine)
    {
        var builder = new StringBuilder();
        for (var offset = 0; offset < data.Length; offset += bytesPerLine)
        {
            var line = data.AsSpan(offset, Math.Min(bytesPerLine, data.Length - offset));
            builder.Append($"{offset:X8}  ");
            for (var i = 0; i < bytesPerLine; i++)
            {
                builder.Append(i < line.Length ? $"{line[i]:X2} " : "   ");
            }

            builder.Append(' ');
            foreach (var value in line)
            {
                builder.Append(value is >= 0x20 and < 0x7F ? (char)value : '.');
            }

            builder.AppendLine();
        }

        return $"<pre>{WebUtility.HtmlEncode(builder.ToString())}</pre>";
    }
}
