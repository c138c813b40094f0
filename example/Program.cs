// The console host: does the phone's part. It starts the app as the phone does, then takes a command a line
// from standard input (show, set NAME VALUE, tap NAME [ROW], back) and prints what the screen shows after each.
using AgeCalc;
using Microsoft.Maui.Controls;

Phone.Start(MauiProgram.CreateMauiApp());
Print();
while (Phone.Running && Console.ReadLine() is { } line)
{
    var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    try
    {
        var done = words switch
        {
            ["show"] => true,
            ["back"] => Do(Phone.Back),
            ["set", var name, var value] => Phone.Set(name, value),
            ["tap", var name] => Phone.Tap(name),
            ["tap", var name, var row] => Phone.Tap(name, int.Parse(row)),
            [] => true,
            _ => Say($"Unknown command: {line}"),
        };
        if (!done) Say($"Nothing named {words[1]} to {words[0]} on this page.");
    }
    catch (Exception e) when (e is FormatException or ArgumentException)
    {
        Say(e.Message);
    }
    Print();
}

static bool Do(Action action)
{
    action();
    return true;
}

static bool Say(string text)
{
    Console.WriteLine(text);
    return true;
}

static void Print()
{
    Phone.Shown.ForEach(Console.WriteLine);
    Phone.Shown.Clear();
    Console.Write(Phone.Running ? Phone.Screen() : "The app has quit.\n");
}
