/*
 * Turns JSON text into colored HTML. Process runs three string passes in a fixed order. Spaces and
 * line breaks become entities and br tags, tokens are wrapped in span elements that carry a class,
 * and a style block is put in front.
 */
using System.Text.RegularExpressions;

using VR.Tool.Common.Attributes;

namespace VR.Tool.WpfApp.Helpers;

[InfinitusTool("ConvertJsonToHtml")]
public static class ConvertJsonToHtmlHelper
{
    public static string? Process(string? text)
    {
        if (text is null)
        {
            return null;
        }

        // Whitespace is converted first so the space inside the span markup added next is not
        // turned into entities. The style block is added last so neither pass changes its text.
        text = ConvertWhitespaceToHtml(text);
        text = HighlightSyntax(text);
        text = AddCss(text);

        return text;
    }

    private static string ConvertWhitespaceToHtml(string text)
    {
        text = text.Replace(" ", "&nbsp;&nbsp;");
        text = text.Replace("\r\n", "<br />");
        text = text.Replace("\n", "<br />");

        return text;
    }

    private static string HighlightSyntax(string original)
    {
        // Each ¤ in the pattern is swapped for a double quote before matching. A match is one of
        // three things: a quoted string with escapes and an optional trailing colon; true, false
        // or null; or a number such as -1.5e3.
        return Regex.Replace(
            original,
                  "(¤(\\\\u[a-zA-Z0-9]{4}|\\\\[^u]|[^\\\\¤])*¤(\\s*:)?|\\b(true|false|null)\\b|-?\\d+(?:\\.\\d*)?(?:[eE][+\\-]?\\d+)?)".Replace('¤', '"'),
                  match =>
                  {
                      var cls = "number";

                      // A quoted match that ends in a colon, such as "id":, gets the class key.
                      // The style block has no rule for key, so keys keep the white html color.
                      // Any match that is not quoted, boolean or null falls through to number.
                      if (Regex.IsMatch(match.Value, "^¤".Replace('¤', '"')))
                      {
                          if (Regex.IsMatch(match.Value, ":$"))
                          {
                              cls = "key";
                          }
                          else
                          {
                              cls = "string";
                          }
                      }
                      else if (Regex.IsMatch(match.Value, "true|false"))
                      {
                          cls = "boolean";
                      }
                      else if (Regex.IsMatch(match.Value, "null"))
                      {
                          cls = "null";
                      }

                      return "<span class=\"" + cls + "\">" + match + "</span>";
                  });
    }

    private static string AddCss(string text)
    {
        var css = "<style>html {color: white;}.string {color:ForestGreen;}.number {color:Crimson;}.boolean {color:orange;}.null {color:blue;}</style>";
        return css + text;
    }
}
