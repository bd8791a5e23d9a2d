// Stand-in for the GSSdk ad and analytics SDK: shows no ad and sends nothing, and prints one line
// for each thing asked of it. supportEmail and bundleIdentifier are settings that the host sets.
using System;

public class GSSdk
{
    public static readonly GSSdk Instance = new GSSdk();
    public string supportEmail, bundleIdentifier;

    public void ShowSequence(int sequence) => Say("ShowSequence " + sequence);
    public void ShowBanner() => Say("ShowBanner");
    public void HideBanner() => Say("HideBanner");
    public void LogScreen(string screen) => Say("LogScreen " + screen);
    public void LogEvent(string category, string action, string label, int value) => Say($"LogEvent {category} {action} {label} {value}");

    static void Say(string what) => Console.WriteLine("GSSdk: " + what);
}
