// Stand-in for the phone's part: launches MainActivity on the stand-in phone, prints the screen
// (page, texts with the tappable views numbered, alert, theme, bars, orientation)
// after each change and reads commands: tap N, tap TEXT, back, night, day, quit.
using System;
using System.Linq;
using System.Threading;
using WelriTec.Droid;
using Xamarin.Forms.Platform.Android;

var phone = new Phone(night: args.Contains("--night"));
phone.Launch(new MainActivity());
bool quit = false;
new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()?.Trim()) != null && line != "quit")
    {
        string command = line;
        phone.Post(() => Do(command));
    }
    phone.Post(() => quit = true);
}) { IsBackground = true }.Start();

string shown = null;
while (!quit)
{
    phone.Run(TimeSpan.FromMilliseconds(50));
    string screen = phone.Screen();
    if (screen != shown)
        Console.WriteLine((shown = screen) + "\n");
}

void Do(string command)
{
    try
    {
        if (command == "back")
            phone.Back();
        else if (command == "night" || command == "day")
            phone.SwitchNightMode(command == "night");
        else if (command.StartsWith("tap "))
            phone.Tap(command.Substring(4));
        else
            Console.WriteLine("commands: tap N, tap TEXT, back, night, day, quit");
    }
    catch (ArgumentException e)
    {
        Console.WriteLine(e.Message);
    }
}
