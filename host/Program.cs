// The start: a headless player that does Unity's part. It builds the first scene, runs the
// frame loop and takes the player's input as typed commands, from standard input or from the
// file named as its argument; with --online the game server's stand-in runs on this machine,
// with --test the editor's test scene is the first scene, with --gm the GM bar shows and with
// --review the platform reports the build as under review.
using System;
using System.IO;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool online = Array.IndexOf(args, "--online") >= 0;
            bool test = Array.IndexOf(args, "--test") >= 0;
            Session.Gm = Array.IndexOf(args, "--gm") >= 0;
            SDKManager.ReviewGame = Array.IndexOf(args, "--review") >= 0;
            string file = Array.Find(args, a => !a.StartsWith("--"));
            Session.Boot(Session.FindProjectRoot(), null, online, test ? Session.TestScene : Session.FirstScene);
            TextReader input = file != null ? File.OpenText(file) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                    continue;
                Console.WriteLine("> " + line.Trim());
                if (!Session.Execute(line))
                    break;
            }
            return 0;
        }
    }
}
