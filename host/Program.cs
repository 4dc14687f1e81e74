/*
 * Parses optional paired command-line flags, builds a Game from the chosen data folder and
 * language, then feeds it standard input one line at a time and writes each result. It stops at
 * end of input or at a line reading quit.
 */
using System;
using System.IO;
using UnityEngine;

namespace Braver.Host
{
    /// <summary>
    /// The start: <c>dotnet run --project host [-- --lang ja|en --data DIR]</c>, then one command a line.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var language = SystemLanguage.English;
            var dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Braver");
            // Arguments are read in pairs, and the i + 1 bound drops a trailing flag with no
            // value, so a lone "--lang" is ignored rather than read past the array.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--lang":
                        // Any value other than "ja", including "en" or a typo, selects English.
                        language = args[i + 1] == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
                        break;
                    case "--data":
                        dataPath = args[i + 1];
                        break;
                    default:
                        Console.Error.WriteLine("usage: dotnet run --project host [-- --lang ja|en --data DIR]");
                        // An unknown flag ends startup with exit code 2 before any Game is
                        // created.
                        return 2;
                }
            }

            var game = new Game(dataPath, language);
            Console.WriteLine("Braver is running. " + Game.USAGE);
            string line;
            // ReadLine returns null at end of input, which ends the loop just as quit does; spaces
            // around quit are trimmed.
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                // Write adds no newline, so any line break comes from the string Execute returns.
                Console.Write(game.Execute(line));
            }
            return 0;
        }
    }
}
