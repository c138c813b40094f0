/*
 * Counts how many yearly anniversaries of the passed StartDate fall on each weekday, then shows
 * the counts in seven labels and as chart data. The page keeps the DataPass it was constructed
 * with and redoes the count each time it appears. Any exception during that work is shown through
 * ctlInfo instead of escaping.
 */
using AgeCalc.Controls;
using Syncfusion.Maui.Charts;
using System.Collections.ObjectModel;

namespace AgeCalc;

public partial class GraphView : ContentPage
{
    ObservableCollection<Model> lstData = new();
    private DataPass myData;
    private int mMon;
    private int mTue;
    private int mWed;
    private int mThu;
    private int mFri;
    private int mSat;
    private int mSun;

    public GraphView(DataPass data)
	{
        InitializeComponent();
        myData = data;
    }

    protected override void OnAppearing()
    {
        try
        {
            base.OnAppearing();

            populateData();
        }
        catch (Exception ex)
        {
            ctlInfo.Show("Error", ex.Message);
        }
    }

    private void populateData()
    {
        DateTime dt;

        // Resetting here stops repeated appearances from adding to counts left by an earlier run.
        mMon = mTue = mWed = mThu = mFri = mSat = mSun = 0;

        // Checks StartDate itself plus each anniversary before Age, so the seven counts always add
        // up to Age. For example, Age 3 checks year offsets 0, 1 and 2. An Age of zero or less
        // leaves every count at zero. AddYears turns a Feb 29 start into Feb 28 in non-leap years.
        for (int i = 0; i < myData.Age; i++)
        {
            dt = myData.StartDate.AddYears(i);

            switch (dt.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    mSun++;
                    break;

                case DayOfWeek.Monday:
                    mMon++;
                    break;

                case DayOfWeek.Tuesday:
                    mTue++;
                    break;

                case DayOfWeek.Wednesday:
                    mWed++;
                    break;

                case DayOfWeek.Thursday:
                    mThu++;
                    break;

                case DayOfWeek.Friday:
                    mFri++;
                    break;

                case DayOfWeek.Saturday:
                    mSat++;
                    break;
            }
        }

        lblMon.Text = mMon.ToString();
        lblTue.Text = mTue.ToString();
        lblWed.Text = mWed.ToString();
        lblThr.Text = mThu.ToString();
        lblFri.Text = mFri.ToString();
        lblSat.Text = mSat.ToString();
        lblSun.Text = mSun.ToString();
        lblTotal.Text = myData.Age.ToString();

        // The same collection is cleared and refilled, giving the chart seven points in
        // Monday-first order.
        lstData.Clear();
        lstData.Add(new Model { Index = "Monday", Target = mMon });
        lstData.Add(new Model { Index = "Tuesday", Target = mTue });
        lstData.Add(new Model { Index = "Wednesday", Target = mWed });
        lstData.Add(new Model { Index = "Thursday", Target = mThu });
        lstData.Add(new Model { Index = "Friday", Target = mFri });
        lstData.Add(new Model { Index = "Saturday", Target = mSat });
        lstData.Add(new Model { Index = "Sunday", Target = mSun });

        chrtCallSeries.ItemsSource = lstData;
    }
}
