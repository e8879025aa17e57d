using System;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace Gatekeeper.Core;

public static class DongleLauncher
{
    public static void Launch()
    {
        // An empty path falls back to the working directory and is stored in settings, so later
        // launches use it too.
        if (string.IsNullOrEmpty(App.Settings.VirtualHereExePath))
        {
            // We can still try checking but if it doesn't exist we will show a message box.
            App.Settings.VirtualHereExePath = Path.Combine(Environment.CurrentDirectory, "vhui64.exe");
        }
        
        if(File.Exists(App.Settings.VirtualHereExePath))
        {
            // The launcher returns right after starting the process and does not wait for it.
            Process.Start(App.Settings.VirtualHereExePath);
            return;
        }

        MessageBox.Show("Could not find VirtualHere executable. Please set the path in settings.");
    }
}
