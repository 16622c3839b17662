using System.Windows;
using tablePr.Properties;

namespace tablePr
{
    /// <summary>
    /// Логика взаимодействия для App.xaml
    /// </summary>
    public partial class App : Application
    {
    }

}
