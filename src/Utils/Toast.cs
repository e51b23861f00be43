using CM.Views.WIN;
using System.Security.Policy;
using System.Windows;

namespace CM.Utils
{
    public static class Toast
    {
        public static void Show(string s)
        { 
            ToastWindow toast= new ToastWindow(s, 1.6);
        }

        public static void Show(string s,double time)
        {
            ToastWindow toast = new ToastWindow(s, time);
        }
    }
}
