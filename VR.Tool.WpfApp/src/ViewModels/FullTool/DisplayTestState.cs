/*
 * Declares DisplayTestState, the state of the display test; its only member is Starting.
 */
using System.Collections.Frozen;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Windows;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Win32;
using Microsoft.Xaml.Behaviors;
using Selvelix.WPF.Utils.Extensions;
using Selvelix.WPF.Utils.Models;
using VR.Tool.Device.Enums;
using VR.Tool.Device.Models;
using VR.Tool.Device.Services;
using VR.Tool.WpfApp.Commands;
using VR.Tool.WpfApp.Constants;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.Models;
using VR.Tool.WpfApp.Models.Logs;
using VR.Tool.WpfApp.Options;
using VR.Tool.WpfApp.Services;
using VR.Tool.WpfApp.Strategies;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public enum DisplayTestState
{
	/// <summary>
	/// Starting is the only member and has the implicit value 0, so a default-initialized
	/// DisplayTestState field reads as Starting.
	/// </summary>
	Starting
}
