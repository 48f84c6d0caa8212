// The console host: does Unity's part for the game and no more. It makes the GameGate object, runs
// frames of 0.1 s, and reads a player's commands from standard input:
//   wait S          run S seconds of frames
//   click P/a/b     click the button at path a/b of open panel P (a step #2 means child 2)
//   key V           hold key V for one frame
//   open P, close P open or close panel P
//   show P          print panel P's active tree with each text, sprite and fill
//   quit            quit the game (it keeps the leave time and saves)
// Options: --debug (a development build), --data DIR (the save folder).
using System;
using System.Globalization;
using System.IO;
using System.Text;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Every frame advances this fixed 0.1 s, so "wait S" becomes S / 0.1 frames, rounded to a
    /// whole count. For example, "wait 1.5" runs 15 frames.
    /// </summary>
    private const float FrameSeconds = 0.1f;

    public static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--debug")
            {
                Debug.isDebugBuild = true;
            }
            else if (args[i] == "--data" && i + 1 < args.Length)
            {
                // The ++i consumes the folder argument so the loop does not read it again as an
                // option. A trailing "--data" with no value is ignored.
                Application.persistentDataPath = Path.GetFullPath(args[++i]);
            }
        }
        // The save folder must exist before GameGate loads or writes the save.
        Directory.CreateDirectory(Application.persistentDataPath);

        // A frame is stepped right away, so the game has started before the first command is read.
        new GameObject("GameGate").AddComponent<GameGate>();
        EngineLoop.Step(FrameSeconds);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and "#" lines are skipped without being echoed.
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            // Echoing the command pairs each command with the output it produces.
            Console.WriteLine("> " + line);
            // The line is split at the first space only, so the argument keeps any spaces it
            // contains.
            string[] parts = line.Split(new[] { ' ' }, 2);
            string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            try
            {
                switch (parts[0])
                {
                    case "wait":
                        int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FrameSeconds);
                        for (int i = 0; i < frames; i++)
                        {
                            EngineLoop.Step(FrameSeconds);
                        }
                        break;
                    case "click":
                        Click(arg);
                        break;
                    case "key":
                        // The key name is matched without regard to case. It is held for exactly
                        // the one frame stepped next.
                        EngineLoop.HoldKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                        EngineLoop.Step(FrameSeconds);
                        break;
                    case "open":
                        // Unlike wait and key, open and close step no frame.
                        UIMgr.OpenPanel(PanelType(arg));
                        break;
                    case "close":
                        UIMgr.ClosePanel(PanelType(arg));
                        break;
                    case "show":
                        Show(arg);
                        break;
                    case "quit":
                        EngineLoop.Quit();
                        // Returning here skips the FlushDestroys at the end of the loop.
                        return 0;
                    default:
                        Console.WriteLine("unknown command: " + parts[0]);
                        break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                Console.WriteLine(e.Message);
            }
            // Objects destroyed during the command are removed before the next line is read.
            EngineLoop.FlushDestroys();
        }
        // End of input quits just as "quit" does, keeping the leave time and saving.
        EngineLoop.Quit();
        return 0;
    }

    private static Type PanelType(string name)
    {
        // Panel names are looked up in the game assembly's QFramework namespace and must name a
        // UIPanel subclass.
        Type type = typeof(GameGate).Assembly.GetType("QFramework." + name);
        if (type == null || !typeof(UIPanel).IsAssignableFrom(type))
        {
            throw new ArgumentException("no such panel: " + name);
        }
        return type;
    }

    private static Transform OpenPanelTransform(string name)
    {
        UIPanel panel = UIMgr.GetPanel(name);
        if (panel == null)
        {
            throw new ArgumentException(name + " is not open");
        }
        return panel.transform;
    }

    private static void Click(string path)
    {
        // The first segment names the panel and the rest is passed whole to FindExisting. A bare
        // "P" clicks a Button on the panel's root.
        string[] parts = path.Split(new[] { '/' }, 2);
        Transform target = OpenPanelTransform(parts[0]);
        if (parts.Length > 1)
        {
            target = target.FindExisting(parts[1]);
        }
        Button button = target == null ? null : target.gameObject.GetExistingComponent<Button>();
        if (button == null)
        {
            throw new ArgumentException("no button at " + path);
        }
        // A button the player could not press, because it is inactive in the hierarchy or
        // disabled, is refused. Otherwise its listeners run at once, with no frame stepped.
        if (!button.gameObject.activeInHierarchy || !button.enabled)
        {
            throw new ArgumentException(path + " is not shown");
        }
        button.onClick.Invoke();
    }

    private static void Show(string name)
    {
        Print(OpenPanelTransform(name), 0);
    }

    private static void Print(Transform node, int depth)
    {
        // An inactive node is skipped together with its whole subtree.
        if (!node.gameObject.activeSelf)
        {
            return;
        }
        StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(node.name);
        Text text = node.gameObject.GetExistingComponent<Text>();
        if (text != null && !string.IsNullOrEmpty(text.text))
        {
            line.Append(" \"").Append(text.text).Append('"');
        }
        Image image = node.gameObject.GetExistingComponent<Image>();
        if (image != null && image.sprite != null)
        {
            // A sprite with a texture prints the texture's size; otherwise it prints the sprite's
            // name.
            line.Append(" [sprite ").Append(image.sprite.texture != null
                ? image.sprite.texture.width + "x" + image.sprite.texture.height + " texture"
                : image.sprite.name).Append(']');
        }
        // Fill is printed only when below 1, for example "[fill 0.50]".
        if (image != null && image.fillAmount < 1f)
        {
            line.Append(" [fill ").Append(image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture)).Append(']');
        }
        if (node.gameObject.GetExistingComponent<Button>() != null)
        {
            line.Append(" (button)");
        }
        Console.WriteLine(line.ToString());
        for (int i = 0; i < node.childCount; i++)
        {
            Print(node.GetChild(i), depth + 1);
        }
    }
}
