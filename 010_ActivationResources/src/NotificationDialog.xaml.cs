/*
 * A small draggable modal window that shows a notification message with localized heading and OK
 * text. Callers either set Message as plain text or add formatted runs through Inlines. Either
 * button only closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace ActivationResources {
    public partial class NotificationDialog : Window {

        public NotificationDialog() {
            InitializeComponent();
            InitializeResources();
        }

        /**********************************************************
         *                      PUBLIC PROPERTIES                 *
         **********************************************************/
        public string Message {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        /// <summary>
        /// Exposes the message block's inline collection so callers can add formatted runs; setting
        /// Message afterwards replaces whatever runs were added here.
        /// </summary>
        public InlineCollection Inlines {
            get { return lblMessage.Inlines; }
        }
        /**********************************************************
         *                      PRIVATE METHODS                   *
         **********************************************************/
        private void InitializeResources() {
            lblNotification.Content = Properties.Resources.NOTIFICATION;
            okButton.Content = Properties.Resources.OK;
        }

        private void okButton_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        /// <summary>
        /// DragMove only works while the left button is held, so other buttons are ignored rather
        /// than passed to it.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e) {
            if(e.ChangedButton == MouseButton.Left) {
                this.DragMove();
            }
        }
    }
}
