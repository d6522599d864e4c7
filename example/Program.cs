using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project example -- save.txt. Loads the save, runs the scene's frames in
/// real time and reads typed commands, one a line, while the frames go on; quit or the end of the
/// input saves and exits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        PlayerPrefs.Load(args.Length > 0 ? args[0] : "save.txt");
        Stopwatch watch = Stopwatch.StartNew();
        Player player = new Player(() => (float)watch.Elapsed.TotalSeconds, () => Thread.Sleep(16), System.Console.Out);
        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() => {
            string line;
            while ((line = System.Console.ReadLine()) != null) {
                lines.Add(line);
            }
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        player.Load();
        while (!lines.IsCompleted) {
            player.Step();
            if (lines.TryTake(out string line) && !player.Command(line)) {
                break;
            }
        }
        PlayerPrefs.Save();
    }
}
