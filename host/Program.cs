using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads "start" and reads commands from standard input until they end or the game quits:
/// show, click X, type X text, toggle X, slide X value, drag X Y, wait seconds, quit.
/// X is a number from the last show or an object's name.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameHost.Register();
        SceneManager.LoadScene("start");
        Engine.Frame();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try
            {
                switch (words[0])
                {
                    case "show": Console.Write(Engine.Show()); break;
                    case "click": Engine.Click(words[1]); break;
                    case "type": Engine.Type(words[1], words.Length > 2 ? words[2] : ""); break;
                    case "toggle": Engine.Toggle(words[1]); break;
                    case "slide": Engine.Slide(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
                    case "drag": Engine.Drag(words[1], words[2]); break;
                    case "wait": Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    case "quit": return;
                    default: Console.Error.WriteLine("unknown command: " + words[0]); break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
            {
                Console.Error.WriteLine(e.Message);
            }
        }
    }
}
