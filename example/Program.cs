// The console host: it loads a scene, then does the player's part, routing each typed click to the
// game's buttons and printing what is on the screen after it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

Player.Play(args.Length > 0 ? args[0] : "MainMenu");
Player.Run(0.5f);
Show();

string line;
while (!Player.quit && (line = Console.ReadLine()) != null)
{
    if (Console.IsInputRedirected)
    {
        Console.WriteLine("> " + line);
    }
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (words.Length == 1 && (words[0] == "win" || words[0] == "lose"))
        {
            End(words[0] == "win");
        }
        else if (words.Length == 2 || words.Length == 3)
        {
            Press(words[0], words[1], words.Skip(2).Select(word => (object)int.Parse(word)).ToArray());
        }
        else if (words.Length > 0)
        {
            Console.WriteLine("Type <object> <method> [number], win or lose");
        }
    }
    catch (Exception e)
    {
        Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
    Player.Run(0.5f);
    Show();
}

// win and lose end the level in GamePlay.
static void End(bool won)
{
    Board board = Object.FindObjectOfType<Board>();
    if (!board)
    {
        Console.WriteLine("win and lose end a level in GamePlay");
    }
    else if (won)
    {
        board.Win();
    }
    else
    {
        board.Lose();
    }
}

// Calls that public method on a component of the active object of that name, as a click does
// where the object's Button can be pressed.
static void Press(string name, string method, object[] arguments)
{
    GameObject target = GameObject.Find(name);
    var button = target ? Buttons(target).FirstOrDefault(b => b.method.Name == method && b.method.GetParameters().Length == arguments.Length) : default;
    if (button.method == null)
    {
        Console.WriteLine(target ? name + " has no button " + method : "No active object " + name);
        return;
    }
    if (target.GetComponent<Button>() is Button pressed && !pressed.interactable)
    {
        Console.WriteLine(name + " can't be pressed");
        return;
    }
    button.method.Invoke(button.handler, BindingFlags.DoNotWrapExceptions, null, arguments, null);
}

// The public methods of the object's scripts.
static IEnumerable<(MonoBehaviour handler, MethodInfo method)> Buttons(GameObject target) =>
    target.components.OfType<MonoBehaviour>().SelectMany(handler => handler.GetType()
        .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Select(method => (handler, method)));

// The active scene and every active object under Canvas.
static void Show()
{
    Console.WriteLine("[" + Player.scene + "]");
    GameObject canvas = GameObject.Find("Canvas");
    if (canvas)
    {
        ShowChildren(canvas.transform, "  ");
    }
}

static void ShowChildren(Transform parent, string indent)
{
    foreach (GameObject child in parent.children.Select(t => t.gameObject).Where(g => g.activeInHierarchy))
    {
        Text text = child.GetComponent<Text>();
        Image image = child.GetComponent<Image>();
        Button button = child.GetComponent<Button>();
        Console.WriteLine(indent + child.name
            + (text ? " \"" + text.text + "\"" : "")
            + (image && image.sprite ? " sprite " + image.sprite.name : "")
            + (button ? (button.interactable ? " (can be pressed)" : " (can't be pressed)") : "")
            + string.Concat(Buttons(child).Select(b => " " + b.method.Name)));
        ShowChildren(child.transform, indent + "  ");
    }
}
