/*
 * The app's top-level Shell; its pages and navigation are declared in its XAML, which
 * InitializeComponent loads.
 */
namespace AgeCalc;

public partial class AppShell : Shell
{
    public AppShell()
    {
        InitializeComponent();
    }
}
