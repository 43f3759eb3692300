/*
 * Plain data carrier describing a running application: identity and version strings, host and
 * runtime details, uptime, a remote IP address, and string dictionaries for environment variables,
 * CORS and build data.
 */
using System;
using System.Collections.Generic;

namespace Selvelix.Common.Dtos;

public class ApplicationInformationDto
{
    public string Name { get; set; }
    public string AppVersion { get; set; }
    public string Environment { get; set; }
    public string ApiVersion { get; set; }
    public string ApiUrl { get; set; }
    public string ApiReference { get; set; }
    public string MachineName { get; set; }
    public string OsVersion { get; set; }
    public string RuntimeVersion { get; set; }
    public string ProccessCommand { get; set; }
    public TimeSpan UpTime { get; set; }

    public string RemoteIpAddress { get; set; }
    /// <summary>
    /// The dictionaries start empty rather than null, so entries can be added without first
    /// creating them.
    /// </summary>
    public Dictionary<string, string> EnvironmentVariables { get; set; } = new();
    public Dictionary<string, string> Cors { get; set; } = new();
    public Dictionary<string, string> BuildInfo { get; set; } = new();
}
