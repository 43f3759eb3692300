/*
 * Draws a PWM trace and a TE trace as square waves on a chart whose axes show titles but no tick
 * labels. The constructor builds both line series once and exposes them through Series.
 * UpdatePwmSerie and UpdateTeSerie later replace each series' Values, and can be called in either
 * order as often as new timing data arrives. Both traces cover three frames, from one and a half
 * frames before X = 0 to one and a half frames after it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using LiveChartsCore;
using LiveChartsCore.Defaults;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Painting;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using SkiaSharp;

namespace VR.Tool.WpfApp.ViewModels.Charts;

public class LcdBacklightPwmChartViewModel : ViewModelBase
{
    /// <summary>
    /// Kept as fields so the update methods can swap the points of the same series instances the
    /// chart already holds through Series.
    /// </summary>
    private readonly LineSeries<ObservablePoint> _pwmSerie;
    private readonly LineSeries<ObservablePoint> _teSerie;

    public LcdBacklightPwmChartViewModel()
    {
        _pwmSerie = new LineSeries<ObservablePoint>
        {
            Name = TranslationManager.Instance.Translate("LcdBacklightPwmChart_Pwm"),
            Stroke = new SolidColorPaint(new SKColor(0, 187, 199)),
            // No animation, because the pwm signal becomes unreadable for longer animation durations.
            Fill = null,
            AnimationsSpeed = new TimeSpan(0, 0, 0),
            LineSmoothness = 0,
            GeometrySize = 0
        };
        _teSerie = new LineSeries<ObservablePoint>
        {
            Name = TranslationManager.Instance.Translate("LcdBacklightPwmChart_Te"),
            Stroke = new SolidColorPaint(new SKColor(255, 153, 0)),
            // No animation, because the pwm signal becomes unreadable for longer animation durations.
            Fill = null,
            AnimationsSpeed = new TimeSpan(0, 0, 0),
            LineSmoothness = 0,
            GeometrySize = 0
        };

        // The labeler returns an empty string for every value, so no tick numbers show, only the
        // axis name.
        XAxes = new[]
        {
            new Axis
            {
                Name = TranslationManager.Instance.Translate("LcdBacklightPwmChart_TimeMs"),
                Labeler = (value) => string.Empty,
                SeparatorsPaint = null,
                Padding = new LiveChartsCore.Drawing.Padding(2),
                NameTextSize = 15,
                NamePaint = new SolidColorPaint { Color = new SKColor(255, 255, 255) },
            }
        };
        YAxes = new[]
        {
            new Axis
            {
                Name = TranslationManager.Instance.Translate("LcdBacklightPwmChart_LogicalValue"),
                Labeler = (value) => string.Empty,
                // Remove the separators
                SeparatorsPaint = null,
                Padding = new LiveChartsCore.Drawing.Padding(2),
                NameTextSize = 15,
                NamePaint = new SolidColorPaint { Color = new SKColor(255, 255, 255) }
            },
        };

        Series = new LineSeries<ObservablePoint>[] { _pwmSerie, _teSerie };
    }
    
    public ISeries[] Series { get; }
    
    /// <summary>
    /// A new frame object is built on every read of this property.
    /// </summary>
    public DrawMarginFrame DrawMarginFrame => new()
    {
        Fill = new SolidColorPaint(new SKColor(24, 32, 39))
    };

    public ICartesianAxis[] XAxes { get; }
    
    public ICartesianAxis[] YAxes { get; }

    /// <summary>
    /// Every input is scaled by 0.001. Example: frametime 11000, pulsePoints [2000, 5000], pulse 1
    /// start before its end: frame 0 gives (-5.5,0) (2,0) (2.001,1) (5,1) (5.001,0) (5.5,0), and
    /// frames -1 and 1 repeat this shifted by -11 and +11.
    /// </summary>
    public void UpdatePwmSerie(int[] pulsePoints, int pulse1Start, int pulse1End, int pulse2Start, int pulse2End, int frametime, bool lowFramerate)
    {
        List<ObservablePoint> lcdPwmValues = new List<ObservablePoint>();
        // Offsets -1, 0 and 1 draw the same frame three times, each moved by one frame time.
        for (int frameOffset = -1; frameOffset <= 1; frameOffset++)
        {
            // The start level is set again for each copy, so every frame starts at the same level
            // however many toggles came before. It is high when pulse 1 starts after it ends, or
            // in low-framerate mode when pulse 2 does.
            bool displayValue = pulse1Start > pulse1End ||  (lowFramerate && pulse2Start > pulse2End);

            // Add an extra point one half-frame before the first to correctly display the start of the frame.
            lcdPwmValues.Add(new ObservablePoint
            {
                X = (frameOffset * frametime) * 0.001 - (frametime * 0.0005),
                Y = displayValue ? 1 : 0
            });
            // Each pulse point adds two points, the old level at p and the new level at p + 1, so
            // every switch draws as a steep edge.
            for (int i = 0; i < pulsePoints.Length; i++)
            {
                lcdPwmValues.Add(new ObservablePoint
                {
                    X = (frameOffset * frametime) * 0.001 + pulsePoints[i] * 0.001,
                    Y = displayValue ? 1 : 0
                });
                displayValue = !displayValue;

                lcdPwmValues.Add(new ObservablePoint
                {
                    X = (frameOffset * frametime) * 0.001 + (pulsePoints[i] + 1) * 0.001,
                    Y = displayValue ? 1 : 0
                });
            }
            // Add an extra point half a frame-time later to correctly display the end of the frame.
            lcdPwmValues.Add(new ObservablePoint
            {
                X = (frameOffset * frametime) * 0.001 + (frametime * 0.0005),
                Y = displayValue ? 1 : 0
            });
        }

        _pwmSerie.Values = lcdPwmValues;
    }
    
    /// <summary>
    /// Draws a fixed TE pulse in each of the three frames: it is high from 0.001 to 0.500 after
    /// each frame start. With frametime 11000, the starts are -11, 0 and 11, and the trace runs
    /// from -16.5 to 16.5, the same span as the PWM trace.
    /// </summary>
    public void UpdateTeSerie(int frametime)
    {
        _teSerie.Values =
        [
            new ObservablePoint(-3 * frametime * 0.0005, 0),
            new ObservablePoint(-frametime * 0.001, 0),
            new ObservablePoint(-frametime * 0.001 + 0.001, 1),
            new ObservablePoint(-frametime * 0.001 + 0.500, 1),
            new ObservablePoint(-frametime * 0.001 + 0.501, 0),

            new ObservablePoint(0, 0),
            new ObservablePoint(0.001, 1),
            new ObservablePoint(0.500, 1),
            new ObservablePoint(0.501, 0),

            new ObservablePoint(frametime * 0.001, 0),
            new ObservablePoint(frametime * 0.001 + 0.001, 1),
            new ObservablePoint(frametime * 0.001 + 0.500, 1),
            new ObservablePoint(frametime * 0.001 + 0.501, 0),
            new ObservablePoint(3 * frametime * 0.0005, 0)
        ];
    }
}
