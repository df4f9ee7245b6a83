using System.Windows;
namespace MorseConfiguratorGUI;

public partial class App : Application
{
}
