/*
 * Builds an OnlineUpdateConfirmationWindowViewModel from a fixed title, a version string and a
 * generated change log, and exposes it through a read-only static property.
 */
using System;
using System.Linq;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData
{
    public static class OnlineUpdateConfirmationWindowViewModelDesignData
    {
        static OnlineUpdateConfirmationWindowViewModelDesignData()
        {
            var newVersion = "1.2.3.4";
            // Gives twenty lines, "Feature 1 was added." through "Feature 20 was added.", joined
            // by the platform newline.
            var changeLog = String.Join(Environment.NewLine, Enumerable.Range(1, 20).Select(c => $"Feature {c} was added."));

            ViewModel = new OnlineUpdateConfirmationWindowViewModel(
                "New Update Available",
                newVersion,
                changeLog);
        }

        public static OnlineUpdateConfirmationWindowViewModel ViewModel { get; }
    }
}
