// STAND-IN for updater\updater.exe, the outside update program that Belvato's Program.Main starts
// before it opens (the real one is not in the code base and can't be had). It checks for no update:
// it appends the arguments it got to updater.log beside itself and exits with 9201, "no update, go on".
using System;
using System.IO;
using System.Linq;

static class Updater
{
    static int Main(string[] args)
    {
        string 日志 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "updater.log");
        File.AppendAllText(日志, string.Join(" ", args.Select(a => "[" + a + "]")) + Environment.NewLine);
        return 9201;
    }
}
