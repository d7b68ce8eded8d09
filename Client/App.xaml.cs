using System.Windows;

namespace Client
{
    public partial class App : Application
    {
    }
}
