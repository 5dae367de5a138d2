// The start: does Unity's part for the game. It registers the scenes built in code, loads
// "Loading", then reads one command a line from standard input and runs one frame after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Object = UnityEngine.Object;

public static class Program
{
    public static int Main()
    {
        SceneManager.Register("Loading", Scenes.BuildLoading);
        SceneManager.Register("Game", Scenes.BuildGame);
        SceneManager.LoadScene("Loading");
        Engine.Step();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "tap": Tap(arg); break;
                case "click": Click(arg); break;
                case "key":
                    if (Enum.TryParse(arg, true, out KeyCode key)) Engine.PressKey(key);
                    else Console.WriteLine("no key " + arg);
                    break;
                case "wait":
                    for (int i = (int)(float.Parse(arg, CultureInfo.InvariantCulture) * 60) - 1; i > 0 && !Engine.QuitRequested; i--) Engine.Step();
                    break;
                case "pause": Engine.SendApplicationPause(true); break;
                case "resume": Engine.SendApplicationPause(false); break;
                case "show": Show(); break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine("unknown command " + words[0]); break;
            }
            if (!Engine.QuitRequested) Engine.Step();
        }
        if (!Engine.QuitRequested) Application.Quit();
        return 0;
    }

    static void Tap(string arg)
    {
        var bottles = BottlesManager.bottleControllers.Where(b => b && b.gameObject.activeInHierarchy).ToList();
        if (!int.TryParse(arg, out int n) || n < 0 || n >= bottles.Count)
        {
            Console.WriteLine("no bottle " + arg + " (" + bottles.Count + " bottles)");
            return;
        }
        Vector3 point = CameraController.MainCamera.WorldToScreenPoint(bottles[n].transform.position);
        Object.FindObjectOfType<UITouchHandler>().OnPointerClick(new PointerEventData { position = point });
    }

    static void Click(string path)
    {
        string[] parts = path.Split('/');
        Transform node = Scenes.Pages.TryGetValue(parts[0], out GameObject page) ? page.transform : null;
        for (int i = 1; i < parts.Length && node != null; i++)
            node = int.TryParse(parts[i], out int index) ? (index < node.childCount ? node.GetChild(index) : null) : Find(node, parts[i]);
        Button button = node != null ? node.GetComponent<Button>() : null;
        if (button == null) Console.WriteLine("no button at " + path);
        else if (!button.gameObject.activeInHierarchy || !button.interactable) Console.WriteLine(path + " is not clickable");
        else button.onClick.Invoke();
    }

    static Transform Find(Transform node, string name)
    {
        for (int i = 0; i < node.childCount; i++)
            if (node.GetChild(i).name == name) return node.GetChild(i);
        return null;
    }

    static void Show()
    {
        var open = Scenes.Pages.Where(p => p.Value && p.Value.activeInHierarchy).ToList();
        Console.WriteLine("pages: " + string.Join(" ", open.Select(p => p.Key)));
        SceneLoading loading = Object.FindObjectOfType<SceneLoading>();
        if (loading) ShowNode(loading.transform, loading.name);
        foreach (var page in open) ShowNode(page.Value.transform, page.Key);
        int n = 0;
        foreach (BottleController bottle in BottlesManager.bottleControllers.Where(b => b && b.gameObject.activeInHierarchy))
            Console.WriteLine("bottle " + n++ + ": " + string.Join(" ", Scenes.Layers(bottle)));
    }

    static void ShowNode(Transform node, string path)
    {
        TextMeshProUGUI text = node.GetComponent<TextMeshProUGUI>();
        if (text != null && text.enabled) Console.WriteLine(path + " = " + text.text);
        Button button = node.GetComponent<Button>();
        if (button != null) Console.WriteLine(path + (button.interactable ? " on" : " off"));
        for (int i = 0; i < node.childCount; i++)
        {
            Transform child = node.GetChild(i);
            if (child.gameObject.activeSelf) ShowNode(child, path + "/" + child.name);
        }
    }
}
