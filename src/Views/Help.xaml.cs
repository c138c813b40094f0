/*
 * The help page, built only from its XAML markup through InitializeComponent.
 */
namespace AgeCalc;

public partial class Help : ContentPage
{
    public Help()
    {
        InitializeComponent();
    }
}
