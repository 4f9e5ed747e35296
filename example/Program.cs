using System;
using UnityEngine;

/// <summary>
/// Loads the Main scene, then runs one command per input line until the game asks to quit or the
/// input ends.
/// </summary>
static class Program
{
    public static void Main()
    {
        Scenes.BuildMain();
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Commands.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
