/*
 * Plain record for one listed app: icon file name, display name, description and a store link per
 * platform.
 */
namespace AgeCalc
{
    public class AppData
    {
        public AppData()
        {
        }

        public string image { get; set; }
        public string AppName { get; set; }
        public string AppDesc { get; set; }
        public string URLandroid { get; set; }
        public string URLiOS { get; set; }
    }
}
