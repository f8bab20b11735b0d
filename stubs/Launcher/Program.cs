// The start, standing in for the Android host's launch: it starts the app's activity marked MainLauncher, then
// reads standard input: each line is a link that the page in front opens; "back" presses the Back key.
using System;
using System.Reflection;
using Android.App;
using Android.Views;

Host.Start(Assembly.Load("MyApp"));
string line;
while (Host.Front != null && (line = Console.ReadLine()) != null)
{
    if (line == "back")
    {
        Host.Front.OnKeyDown(Keycode.Back, new KeyEvent(KeyEventActions.Down, Keycode.Back));
    }
    else if (line.Length > 0)
    {
        Host.Page.Open(line);
    }
}
