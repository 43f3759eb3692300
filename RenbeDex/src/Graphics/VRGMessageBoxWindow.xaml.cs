/*
 * A message box window: a constructor fills the text, caption, visible buttons and optional icon,
 * and a button click stores a MessageBoxResult in Result and closes the window. Callers using
 * ShowDialog read Result after it returns.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RenbeDex.Graphics
{
    /// <summary>
    /// Interaction logic for VRGMessageBoxWindow.xaml
    /// </summary>
    internal partial class VRGMessageBoxWindow : Window
    {

        internal string Caption
        {
            get => Title;
            set => Title = value;
        }

        internal string Message
        {
            get => TextBlock_Message.Text;
            set => TextBlock_Message.Text = value;
        }

        internal string OkButtonText
        {
            get => Label_Ok.Content.ToString();
            set => Label_Ok.Content = Util.TryAddKeyboardAccellerator(value);
        }

        internal string CancelButtonText
        {
            get => Label_Cancel.Content.ToString();
            set => Label_Cancel.Content = Util.TryAddKeyboardAccellerator(value);
        }

        internal string YesButtonText
        {
            get => Label_Yes.Content.ToString();
            set => Label_Yes.Content = Util.TryAddKeyboardAccellerator(value);
        }

        internal string NoButtonText
        {
            get => Label_No.Content.ToString();
            set => Label_No.Content = Util.TryAddKeyboardAccellerator(value);
        }

        /// <summary>
        /// Set only by the four click handlers; it stays None if the window is closed any other
        /// way.
        /// </summary>
        public MessageBoxResult Result { get; set; }

        /// <summary>
        /// Every constructor calls InitializeComponent first, because the named controls exist only
        /// after it. Constructors without an image parameter hide the icon.
        /// </summary>
        internal VRGMessageBoxWindow(string message)
        {
            InitializeComponent();
            Message = message;
            Image_MessageBox.Visibility = Visibility.Hidden;
            DisplayButtons(MessageBoxButton.OK);
        }

        internal VRGMessageBoxWindow(string message, string caption)
        {
            InitializeComponent();
            Message = message;
            Caption = caption;
            Image_MessageBox.Visibility = Visibility.Hidden;
            DisplayButtons(MessageBoxButton.OK);
        }

        internal VRGMessageBoxWindow(string message, string caption, MessageBoxButton button)
        {
            InitializeComponent();
            Message = message;
            Caption = caption;
            Image_MessageBox.Visibility = Visibility.Hidden;
            DisplayButtons(button);
        }

        /// <summary>
        /// Shows the icon with OK as the only button.
        /// </summary>
        internal VRGMessageBoxWindow(string message, string caption, MessageBoxImage image)
        {
            InitializeComponent();
            Message = message;
            Caption = caption;
            DisplayImage(image);
            DisplayButtons(MessageBoxButton.OK);
        }

        /// <summary>
        /// The icon is hidden and then made visible again by DisplayImage, so an icon is always
        /// shown here, even for MessageBoxImage.None.
        /// </summary>
        internal VRGMessageBoxWindow(string message, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            InitializeComponent();
            Message = message;
            Caption = caption;
            Image_MessageBox.Visibility = Visibility.Hidden;
            DisplayButtons(button);
            DisplayImage(image);
        }

        /// <summary>
        /// Shows the buttons of the given set, hides the rest and focuses the first one shown. OK,
        /// and any unlisted value such as a cast integer, falls to the OK-only layout.
        /// </summary>
        private void DisplayButtons(MessageBoxButton button)
        {
            switch (button)
            {
                case MessageBoxButton.OKCancel:
                    Button_OK.Visibility = Visibility.Visible;
                    Button_OK.Focus();

                    Button_Cancel.Visibility = Visibility.Visible;

                    // Hidden, not Collapsed, so unused buttons still take up their layout space.
                    Button_Yes.Visibility = Visibility.Hidden;
                    Button_No.Visibility = Visibility.Hidden;
                    break;

                case MessageBoxButton.YesNo:
                    Button_Yes.Visibility = Visibility.Visible;
                    Button_Yes.Focus();

                    Button_No.Visibility = Visibility.Visible;

                    Button_OK.Visibility = Visibility.Hidden;
                    Button_Cancel.Visibility = Visibility.Hidden;
                    break;

                case MessageBoxButton.YesNoCancel:
                    Button_Yes.Visibility = Visibility.Visible;
                    Button_Yes.Focus();

                    Button_No.Visibility = Visibility.Visible;
                    Button_Cancel.Visibility = Visibility.Visible;

                    Button_OK.Visibility = Visibility.Hidden;
                    break;

                default:
                    Button_OK.Visibility = Visibility.Visible;
                    Button_OK.Focus();

                    Button_Yes.Visibility = Visibility.Hidden;
                    Button_No.Visibility = Visibility.Hidden;
                    Button_Cancel.Visibility = Visibility.Hidden;
                    break;
            }
        }

        /// <summary>
        /// Maps the WPF image kind to a System.Drawing system icon, converted through
        /// Util.ToImageSource, and always leaves the image visible. Warning, Stop and Asterisk
        /// share values with Exclamation, Error and Information, so they land in those cases; None
        /// and unknown values get Information.
        /// </summary>
        private void DisplayImage(MessageBoxImage image)
        {
            System.Drawing.Icon icon;

            switch (image)
            {
                case MessageBoxImage.Exclamation:
                    icon = System.Drawing.SystemIcons.Exclamation;
                    break;

                case MessageBoxImage.Error:
                    icon = System.Drawing.SystemIcons.Hand;
                    break;

                case MessageBoxImage.Information:
                    icon = System.Drawing.SystemIcons.Information;
                    break;

                case MessageBoxImage.Question:
                    icon = System.Drawing.SystemIcons.Question;
                    break;

                case MessageBoxImage.None:
                default:
                    icon = System.Drawing.SystemIcons.Information;
                    break;
            }

            Image_MessageBox.Source = Util.ToImageSource(icon);
            Image_MessageBox.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Each handler records its result before Close, so a ShowDialog caller sees it once the
        /// dialog returns.
        /// </summary>
        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.OK;
            Close();
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Cancel;
            Close();
        }

        private void Button_Yes_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;
            Close();
        }

        private void Button_No_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            Close();
        }
    }
}
