/*
 * Shortcuts for creating a ToastWindow with a message; the one-argument overload supplies 1.6 as
 * the time.
 */
using CM.Views.WIN;
using System.Security.Policy;
using System.Windows;

namespace CM.Utils
{
    public static class Toast
    {
        public static void Show(string s)
        { 
            new ToastWindow(s, 1.6);
        }

        public static void Show(string s,double time)
        {
            new ToastWindow(s, time);
        }
    }
}
