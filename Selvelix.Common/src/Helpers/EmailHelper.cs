/*
 * Builds an email subject as an RFC 2047 encoded-word, so that non-ASCII text can be carried in
 * the header.
 */
using System.Net.Mail;

namespace Selvelix.Common.Helpers;

public static class EmailHelper
{
    private const string Base64SubjectFlag = "B";
    private const string QuotedPrintableSubjectFlag = "Q";

    /// <summary>
    /// The result has the form =?utf-8?B?&lt;Base64 of the subject's UTF-8 text&gt;?=.
    /// </summary>
    public static string CreateSubject(string subject)
    {
        var flag = Base64SubjectFlag;

        var base64EncodedSubject = StringHelper.ConvertToBase64EncodedUtf8String(subject);
        return $"=?utf-8?{flag}?{base64EncodedSubject}?=";
    }
}
