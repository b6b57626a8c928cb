using System;

/// <summary>
/// Does the engine's part for one screen: builds it, then passes each line of standard input to it
/// as a touch. PlayerPrefs come from the file that UNITY_PLAYERPREFS names.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 1 || Array.IndexOf(Scenes.Names, args[0]) < 0)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- " + string.Join("|", Scenes.Names));
            return 2;
        }
        var screen = Scenes.Open(args[0], Console.Out);
        string line;
        while (!screen.Ended && (line = Console.ReadLine()) != null)
            screen.Touch(line);
        return 0;
    }
}
