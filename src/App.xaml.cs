using System.Windows;

namespace CM
{
    public partial class App : Application
    {
    }
}
