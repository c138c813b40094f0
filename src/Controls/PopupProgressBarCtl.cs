namespace AgeCalc.Controls
{
    // A busy overlay, hidden until shown.
    public class PopupProgressBarCtl : ContentView
    {
        public PopupProgressBarCtl()
        {
            IsVisible = false;
            Content = new Label { Text = "Please wait..." };
        }
    }
}
