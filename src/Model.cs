namespace AgeCalc;

// A point of GraphView's chart: the weekday and its count of birthdays.
public class Model
{
    public string? Index { get; set; }
    public int Target { get; set; }
}
