namespace Selvelix.Common.Net.Mime.MediaTypeNames;
/// <summary>
/// Contains the application media type values that can be used in the System.Net.Mime.ContentType.MediaType
/// property for a mail attachment or the Content-Type header of a System.Net.Http.HttpContent.
/// </summary>
public static class Application
{
    /// <summary>
    /// Standard media type strings for JSON and for Excel Open XML workbooks.
    /// </summary>
    public const string Json = "application/json";
    public const string OpenXmlSpreadSheet = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
}
