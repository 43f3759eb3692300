/*
 * Builds the parameter objects for individual device settings. Each one is tied to a protocol
 * request name, a flag saying whether a change restarts the device, and lambdas that map a
 * response to a value and a value to a request. Creation goes through the service provider, which
 * fills in the services a parameter needs while the factory passes the request name, flag and
 * lambdas. Several parameters share one request name and response type, each reading and writing
 * its own field of it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using Microsoft.Extensions.Logging;
using Selvelix.Common.Bindable;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Settings;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using VR.Tool.Device.Services;
using VR.Tool.Common.Providers;
using VR.Tool.Common.Enums;
using Microsoft.Extensions.DependencyInjection;

namespace VR.Tool.Core.Models.Device
{
    public class DeviceParameterFactory : IDeviceParameterFactory
    {
        /// <summary>
        /// Used only to construct parameters, supplying the services their constructors need.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// Read each time a resolution response is processed, not at creation, so a change of
        /// application mode applies from the next read on.
        /// </summary>
        private readonly ApplicationSettings _applicationSettings;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private ILogger<DeviceParameterFactory> _logger;

        public DeviceParameterFactory(IServiceProvider serviceProvider, ApplicationSettings applicationSettings, IPopupWindowProvider popupWindowProvider, ILogger<DeviceParameterFactory> logger)
        {
            _serviceProvider = serviceProvider;
            _applicationSettings = applicationSettings;
            _popupWindowProvider = popupWindowProvider;
            _logger = logger;
        }

        /// <summary>
        /// The only parameter with a supported-values list, and one of two marked as restarting the
        /// device. On refresh the list lambda and then the value lambda receive the same response,
        /// so both error popups can come from one read; after a set only the value lambda runs.
        /// </summary>
        public IDeviceParameterWithSupportedValues<string> CreateLcdResolution()
        {
            return CreateWithSupportedValuesInternal<string, LcdResolutionRequestString, LcdResolutionResponse>(
                "lcd_resolution",
                true,
                response =>
                {
                    // A missing resolution is logged and shown, yet null is still returned and
                    // becomes the parameter's value.
                    if (response.Resolution == null)
                    {
                        _logger.LogError("Error receiving LCD resolution - recieved null value of LCD screen resolution.");
                        _popupWindowProvider.ShowErrorAndWaitForClose("Error receiving LCD screen resolution");
                    }
                    return response.Resolution;
                },
                response =>
                {
                    var supportedResolutions = new List<string>();

                    // With ResolutionList, Advanced mode takes every name and other modes only
                    // entries marked Public; without it, only Advanced mode falls back to
                    // Available, so other modes get an empty list. Example: entries A (public) and
                    // B (not public) give [A, B] in Advanced mode and [A] otherwise.
                    if (response.ResolutionList != null)
                    {
                        if (_applicationSettings.ApplicationMode == Enums.ApplicationModeType.Advanced)
                        {
                            supportedResolutions.AddRange(response.ResolutionList.Select(r => r.Name));
                        }
                        else
                        {
                            supportedResolutions.AddRange(response.ResolutionList.Where(r => r.Public).Select(r => r.Name));
                        }
                    }
                    else
                    {
                        if (_applicationSettings.ApplicationMode == Enums.ApplicationModeType.Advanced && response.Available != null)
                        {
                            supportedResolutions.AddRange(response.Available);
                        }
                    }

                    // An empty list skips the check. Continuing the example, a current resolution
                    // of B outside Advanced mode is not in [A] and raises the firmware error, but
                    // the list is still returned unchanged; a null current resolution also fails
                    // when the list is non-empty.
                    if (supportedResolutions.Any() && supportedResolutions.Any(r => r == response.Resolution) == false)
                    {
                        _logger.LogError("Invalid value for Display Resolution");
                        _popupWindowProvider.ShowErrorAndWaitForClose("Invalid value for Display Resolution.\nPlease update your firmware.");
                    }

                    return supportedResolutions.ToArray();
                },
                value =>
                {
                    return new LcdResolutionRequestString()
                    {
                        Resolution = value
                    };
                }
            );
        }

        /// <summary>
        /// Shares the lcd_brightness request with the brightness parameter; each builds a request
        /// setting only its own property and is a separate parameter with its own read.
        /// </summary>
        public IDeviceParameter<bool> CreateIsTePwmAllowed()
        {
            return CreateInternal<bool, LcdBrightnessRequest, LcdBrightnessResponse>(
                "lcd_brightness",
                false,
                response => response.TePwmAllowed,
                value => new LcdBrightnessRequest()
                {
                    TePwmAllowed = value
                }
            );
        }

        public IDeviceParameter<int> CreateLcdBrightness()
        {
            return CreateInternal<int, LcdBrightnessRequest, LcdBrightnessResponse>(
                "lcd_brightness",
                false,
                response => response.Brightness,
                value => new LcdBrightnessRequest()
                {
                    Brightness = value
                }
            );
        }

        public IDeviceParameter<bool> CreateIsScreensaverEnabled()
        {
            return CreateInternal<bool, ScreensaverRequest, ScreensaverResponse>(
                "screensaver",
                false,
                response => response.Enabled,
                value => new ScreensaverRequest() {
                    Enabled = value
                }
            );
        }

        /// <summary>
        /// Inverted mapping: reading AudioDisabled false means sound on, and setting true sends
        /// AudioDisabled false.
        /// </summary>
        public IDeviceParameter<bool> CreateIsSoundEnabled()
        {
            return CreateInternal<bool, UsbRequest, UsbResponse>(
                "usb",
                true,
                response => !response.AudioDisabled,
                value => new UsbRequest()
                {
                    AudioDisabled = !value
                }
            );
        }

        public IDeviceParameter<bool> CreateIsImuEnabled()
        {
            return CreateInternal<bool, ImuRequest, ImuResponse>(
                "imu",
                false,
                response => response.Enabled,
                value => new ImuRequest()
                {
                    Enabled = value
                }
            );
        }

        public IDeviceParameter<bool> CreateBiasCompensation()
        {
            return CreateInternal<bool, ImuRequest, ImuResponse>(
                "imu",
                false,
                response =>
                {
                    // Any non-zero threshold reads as enabled, but enabling always writes 0.1: a
                    // device threshold of 0.3 reads true, and switching off and on again leaves
                    // 0.1.
                    if (response.BiasThresh == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                },
                value => new ImuRequest()
                {
                    BiasThresh = value ? 0.1 : 0
                }
            );
        }

        public IDeviceParameter<double> CreateImuDeadzone()
        {
            return CreateInternal<double, ImuRequest, ImuResponse>(
                "imu",
                false,
                response => response.DeadZone,
                value =>
                {
                    // Bounds are inclusive, so 0 and 10 pass; anything outside throws before a
                    // request exists.
                    if (value < 0 || value > 10)
                    {
                        throw new InvalidOperationException($"IMU Deadzone value out of range: {value}");
                    }

                    // Math.Round defaults to round-half-to-even, so 2.34 gives 2.3 and 2.25 gives
                    // 2.2.
                    return new ImuRequest()
                    {
                        // round with one decimal cypher
                        DeadZone = Math.Round(value, 1)
                    };
                }
            );
        }

        public IDeviceParameter<bool> CreateIsLedLogoEnabled()
        {
            return CreateInternal<bool, LedLogoRequest, LedLogoResponse>(
                "led_logo",
                false,
                response => response.Enabled,
                value => new LedLogoRequest()
                {
                    Enabled = value
                }
            );
        }

        public IDeviceParameter<Color> CreateLedLogoColor()
        {
            // Three-channel Color.FromArgb gives full alpha and throws for a channel outside 0 to
            // 255; the request carries only R, G and B, so any alpha on the value is dropped.
            return CreateInternal<Color, LedLogoRequest, LedLogoResponse>(
                "led_logo",
                false,
                response => Color.FromArgb(response.Red, response.Green, response.Blue),
                value => new LedLogoRequest()
                {
                    Red = value.R,
                    Blue = value.B,
                    Green = value.G
                }
            );
        }

        public IDeviceParameter<bool> CreateIsAnxPowerOn()
        {
            // Reads a state flag but writes a subcommand string chosen from the flag; the HPD
            // parameter below does the same on the same anx request.
            return CreateInternal<bool, AnxRequest, AnxResponse>(
                "anx",
                false,
                response => response.PowerOn,
                value => new AnxRequest()
                {
                    Subcmd = value ? "power_on" : "power_off"
                }
            );
        }

        public IDeviceParameter<bool> CreateIsAnxHpdOn()
        {
            return CreateInternal<bool, AnxRequest, AnxResponse>(
                "anx",
                false,
                response => response.HpdOn,
                value => new AnxRequest()
                {
                    Subcmd = value ? "hpd_on" : "hpd_off"
                }
            );
        }

        /// <summary>
        /// Each per-eye view takes its side from the master's value; given a new number it builds
        /// an IrBrightness replacing only that side and copying the other side and IsSupported from
        /// the master's current value. Example: master (10, 20, supported) and a left value of 15
        /// give (15, 20, supported).
        /// </summary>
        public (IDeviceParameter<IrBrightness> irBrightness, IDeviceParameter<uint> irBrightnessLeft, IDeviceParameter<uint> irBrightnessRight) CreateIrBrightness()
        {
            var masterParameter = CreateIrBrightnessInternal();
            var leftParameter = new LinkedDeviceParameter<uint, IrBrightness>(
                masterParameter,
                (value, parameter) => new IrBrightness(value, parameter.Right, parameter.IsSupported),
                parameter => parameter.Left
            );
            var rightParameter = new LinkedDeviceParameter<uint, IrBrightness>(
                masterParameter,
                (value, parameter) => new IrBrightness(parameter.Left, value, parameter.IsSupported),
                parameter => parameter.Right
            );

            return (masterParameter, leftParameter, rightParameter);
        }

        private IDeviceParameter<IrBrightness> CreateIrBrightnessInternal()
        {
            // Supported comes only from the response; the request carries just the two levels.
            return CreateInternal<IrBrightness, IrBrightnessRequest, IrBrightnessResponse>(
                "ir_brightness",
                false,
                response => new IrBrightness(response.BrightnessLe, response.BrightnessRe, response.Supported),
                value => new IrBrightnessRequest()
                {
                    BrightnessLe = value.Left,
                    BrightnessRe = value.Right
                }
            );
        }

        /// <summary>
        /// ActivatorUtilities resolves the constructor parameters it can from the service provider
        /// and fills the rest with the given arguments, matched by type.
        /// </summary>
        private IDeviceParameter<TValue> CreateInternal<TValue, TRequest, TResponse>(
            string requestType, 
            bool restartsDevice,
            Func<TResponse, TValue> getValueFunc,
            Func<TValue, TRequest> createRequestFunc
            ) 
            where TValue : IEquatable<TValue>
            where TRequest : BaseRequest
            where TResponse : BaseResponse
        {
            return ActivatorUtilities.CreateInstance<DeviceParameter<TValue, TRequest, TResponse>>(
                _serviceProvider, 
                requestType, 
                restartsDevice, 
                getValueFunc,
                createRequestFunc
            );
        }

        /// <summary>
        /// Same as CreateInternal plus the supported-values delegate; the target constructor takes
        /// its three services from the provider and these five arguments.
        /// </summary>
        private IDeviceParameterWithSupportedValues<TValue> CreateWithSupportedValuesInternal<TValue, TRequest, TResponse>(
            string requestType,
            bool restartsDevice,
            Func<TResponse, TValue> getValueFunc,
            Func<TResponse, TValue[]> getSupportedValuesFunc,
            Func<TValue, TRequest> createRequestFunc
        )
            where TValue : IEquatable<TValue>
            where TRequest : BaseRequest
            where TResponse : BaseResponse
        {
            return ActivatorUtilities.CreateInstance<DeviceParameterWithSupportedValues<TValue, TRequest, TResponse>>(
                _serviceProvider,
                requestType,
                restartsDevice,
                getValueFunc,
                getSupportedValuesFunc,
                createRequestFunc
            );
        }
    }
}
