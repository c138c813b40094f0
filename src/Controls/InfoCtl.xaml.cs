/*
 * A message overlay: Show, which takes the message before the title, fills both labels and makes
 * it visible, and its OK button hides it again.
 */
namespace AgeCalc.Controls
{
    public partial class InfoCtl : ContentView
    {
        public InfoCtl()
        {
            InitializeComponent();
        }

        public void Show(string message, string title)
        {
            lblInfoTitle.Text = title;
            lblInfoMessage.Text = message;
            IsVisible = true;
        }

        private void btnInfoOk_Clicked(object sender, EventArgs e)
        {
            IsVisible = false;
        }
    }
}
