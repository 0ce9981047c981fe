using System.Diagnostics;
using System.Windows;
using Microsoft.Win32;
using System.IO.IsolatedStorage;
using System.Security;
using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Navigation;
using System.Windows.Interop;

namespace ProSeriesInstaller.ErrorHandling
{
    /// <summary>
    /// Shows the Detailed Error Dialog.
    /// </summary>
    public partial class ErrorDetailDialog : Window
    {
        public ErrorDetailDialog(string title, string message, string moreDetails, IntPtr parentWindow = default(IntPtr))
        {
            InitializeComponent();
            if (parentWindow != IntPtr.Zero)
            {
                WindowInteropHelper wih = new WindowInteropHelper(this);
                // The owner is set by handle, so CenterOwner also works for a non-WPF parent
                // window.
                wih.Owner = parentWindow; 
            }
            SetDialogDetails(title, message, moreDetails);
        }

        public static ErrorDetailDialog Show(string main, string more, string detail, IntPtr WinHandle = default(IntPtr))
        {
            var errorDetailDialog = new ErrorDetailDialog(main, more, detail, WinHandle);

            errorDetailDialog.ShowDialog();
            return errorDetailDialog;
        }

        private void SetDialogDetails(string title, string message, string moreDetails)
        {
            
            try
            {
                // Any failure reading the caption is swallowed, so the dialog still shows, only
                // without a title.
                DialogWindow.Title = ProSeriesInstaller.Program.context.StandardCaption;
            }
            catch {/* Do Nothing*/ }
            GenerateTitleErrorMessage(title);
            GenerateErrorMessage(message);
            GenerateDetailedErrorMessage(moreDetails);
        }

        /// <summary>
        /// Displays the information icon rather than the error icon.
        /// </summary>
        public void DisplayInfoIcon()
        {
            // Both icons share one grid cell, so only their visibility decides which one shows.
            AlertImageError.Visibility = Visibility.Hidden;
            AlertImageInfo.Visibility = Visibility.Visible;        
        }
        /// <summary>
        /// Generates the Title Error Message.
        /// </summary>
        /// <param name="errorTitleMessage">The error message to be displayed.</param>
        private void GenerateTitleErrorMessage(string errorTitleMessage)
        {
            if (string.IsNullOrEmpty(errorTitleMessage))
            {
                ErrorMessageSubjectTB.Visibility = Visibility.Collapsed;
            }
            else
            {
                ErrorMessageSubjectTB.Text = errorTitleMessage;                
            }
        }

        /// <summary>
        /// Sets the Error Message.
        /// </summary>
        /// <param name="errorMessage">The error message to be displayed.</param>
        private void GenerateErrorMessage(string errorMessage)
        {
            // The message must not be null, because Contains is called on it directly.
            if (!errorMessage.Contains("http"))
            {
                ErrorMessageTextBlock.Text = errorMessage;
            }
            else
            {
                AddLinkedText(errorMessage,ErrorMessageTextBlock);
            }
        }

        /// <summary>
        /// Sets the Detailed Error Message.  Hides the Expander tag if no message was supplied.
        /// </summary>
        /// <param name="moreDetails">The detailed error message (if any).</param>
        private void GenerateDetailedErrorMessage(string moreDetails)
        {
            if (string.IsNullOrEmpty(moreDetails))
            {
                // Hidden still reserves the expander's row, whereas the subject line uses
                // Collapsed and gives its space up.
                MoreDetailsExpander.Visibility = Visibility.Hidden;
            }
            else
            {
                if (!moreDetails.Contains("http"))
                {
                    DetailedErrorMessageTextBlock.Text = moreDetails;
                }
                else
                {
                    AddLinkedText(moreDetails, DetailedErrorMessageTextBlock);
                }
            }
        }

        /// <summary>
        /// Finds any Hyperlinks and makes them clickable with underline.
        /// </summary>
        /// <param name="errormessage">The full error message to work on.</param>
        /// <param name="textBox">The text box to apply the changes to.</param>
        private void AddLinkedText(string errormessage, TextBlock textBox)
        {
            char[] delimiters = { ' ', '\n' };
            int urlIndex = errormessage.IndexOf("http");
            int URLendIndex = errormessage.IndexOfAny(delimiters, urlIndex);

            // The text from the first "http" to the next space or newline is linked when it is an
            // absolute address, else it stays plain text. Only that first address can become a
            // link, and any later addresses stay in the trailing plain text.
            if (urlIndex > 0)
            {
                textBox.Inlines.Add(errormessage.Substring(0, urlIndex)); // Text before URL
            }
            // Create url and underline it
            var urlString = errormessage.Substring(urlIndex, URLendIndex == -1 ? errormessage.Length - urlIndex : URLendIndex - urlIndex);
            Uri uri;
            if (Uri.TryCreate(urlString, UriKind.Absolute, out uri))
            {
                var url = new Hyperlink { NavigateUri = uri };
                url.Inlines.Add(urlString);
                url.RequestNavigate += Hyperlink_RequestNavigate;
                textBox.Inlines.Add(url);
            }
            else
            {
                textBox.Inlines.Add(urlString);
            }
            if (URLendIndex != -1)
            {
                // The trailing text starts at the delimiter itself, so the space or newline before
                // it is kept.
                textBox.Inlines.Add(errormessage.Substring(URLendIndex)); // Text after URL 
            }                
        }

        /// <summary>
        /// Starts the process as a hyperlink.
        /// </summary>
        /// <param name="sender">parent object.</param>
        /// <param name="e">The e.uri.AbsoluteUri is the hyperlink to open in process.</param>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // On .NET Framework, ProcessStartInfo uses the shell by default, so the address opens
            // in the default handler.
            Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
        

        /// <summary>
        /// Click event to close the dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
