/*
 * Mail data for ISmtpClient: an optional subject, body and sender, and recipient lists that start
 * empty and are filled with Add.
 */
using System.Collections.Generic;

namespace Selvelix.Common.Net.Mail;

public class Message
{
    public string? Subject { get; set; }
    public string? Body { get; set; }
    public string? From { get; set; }
    public List<string> To { get; } = new List<string>();
    public List<string> Cc { get; } = new List<string>();
    public List<string> Bcc { get; } = new List<string>();
}
