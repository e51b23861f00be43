/*
 * A message window that shows itself when constructed and closes after the given number of
 * seconds.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace CM.Views.WIN
{
    /// <summary>
    /// 提示窗口，显示指定秒数后自动关闭
    /// </summary>
    public partial class ToastWindow : Window
    {
        public ToastWindow(string message, double seconds)
        {
            InitializeComponent();
            MessageText.Text = message;

            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(seconds);
            timer.Tick += (sender, e) =>
            {
                // Stopping the timer makes it fire once, and ticks run on the UI dispatcher, so
                // Close is allowed here.
                timer.Stop();
                Close();
            };
            timer.Start();

            Show();
        }
    }
}
