// The Unity host's part (Unity is not here): builds the launch scene, runs the frame loop, and
// takes the player's hands and eyes from standard input: show, click <path>, type <path> <text>,
// open <form id> <prefab asset path> [text], rotate <portrait|landscape>, quit. Paths are below
// "UI Root", as `show` prints them (the split-screen chat, ChatService, has its own UI root, and
// its paths begin with its name): a child that shares its name with siblings is named with its
// place among them, from 1 (`Grid/TaskItem#2/Accept`). An exception thrown by a command's script
// is logged, as Unity logs it, and the game goes on.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

namespace Player
{
    public static class Program
    {
        /// <summary>
        /// This is one frame of engine time. The loop also sleeps (int)(1000/30) = 33 ms after each
        /// frame, so a frame lasts at least 33 ms plus its own work.
        /// </summary>
        private const float FrameSeconds = 1f / 30f;

        public static int Main(string[] args)
        {
            // The URL is taken only when the first argument is exactly --resource-url and a second
            // argument follows it; otherwise the built-in local default is used.
            string resourceUrl = args.Length >= 2 && args[0] == "--resource-url" ? args[1] : "http://127.0.0.1:8080";
            Transform uiRoot = null;
            // Each run of this delegate builds a new scene and points the captured uiRoot at its
            // "UI Root". Commands read uiRoot when they run, so they follow any later rebuild.
            Engine.LaunchScene = () => uiRoot = LaunchScene.Build(resourceUrl).transform.Find("UI Root");
            Engine.LaunchScene();

            BlockingCollection<string> commands = new BlockingCollection<string>();
            // Console.ReadLine blocks, so it runs on its own thread and the frame loop never waits
            // for input. The BlockingCollection hands the lines over between the threads. Reading
            // stops at end of input (null); the game keeps running until quit.
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    commands.Add(line);
                }
            });
            // A background thread does not keep the process alive, so Main can return while the
            // reader is still blocked on input.
            reader.IsBackground = true;
            reader.Start();

            // Each pass runs one frame and then every command queued so far. Commands therefore
            // run on the main thread, between frames, and see the state the last frame left.
            while (!Engine.QuitRequested)
            {
                Engine.Frame(FrameSeconds);
                string command;
                while (commands.TryTake(out command))
                {
                    if (!Run(uiRoot, command.Trim()))
                    {
                        // quit ends the program at once, and any commands still queued are
                        // dropped.
                        return 0;
                    }
                }

                Thread.Sleep((int)(FrameSeconds * 1000));
            }

            return 0;
        }

        /// <summary>
        /// Runs one command; false when it is quit.
        /// </summary>
        public static bool Run(Transform uiRoot, string command)
        {
            // The count keeps the last field whole. For example, "type Chat/Input hello there"
            // splits into type, Chat/Input and "hello there". open gets four fields, so its
            // optional text can hold spaces too.
            string[] parts = command.Split(new[] { ' ' }, command.StartsWith("open ") ? 4 : 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return true;
            }

            try
            {
                return Run(uiRoot, parts);
            }
            catch (Exception e)
            {
                // The exception is logged as Unity logs it, and true keeps the game running.
                Debug.LogException(e);
                return true;
            }
        }

        private static bool Run(Transform uiRoot, string[] parts)
        {
            switch (parts[0])
            {
                case "quit":
                    return false;
                case "show":
                    // Only active forms under UI Root are printed, each under a "==" header and
                    // followed by its subtree.
                    foreach (Transform form in uiRoot)
                    {
                        if (form.gameObject.activeInHierarchy)
                        {
                            Console.WriteLine("== " + form.name);
                            Show(form, form.name);
                        }
                    }

                    // A sibling of UI Root under the framework root can have its own UI Root, as
                    // ChatService does. Its widgets are printed with paths that begin with the
                    // sibling's name, which is the form Find accepts.
                    foreach (Transform other in uiRoot.parent)
                    {
                        Transform ownRoot = other.Find("UI Root");
                        if (other != uiRoot && ownRoot != null && ownRoot.gameObject.activeInHierarchy)
                        {
                            Console.WriteLine("== " + other.name);
                            Show(ownRoot, other.name);
                        }
                    }

                    break;
                case "rotate":
                    // The device turned: the game follows where its autorotate switches allow.
                    if (parts.Length > 1 && parts[1] == "portrait" && Screen.autorotateToPortrait)
                    {
                        Screen.orientation = ScreenOrientation.Portrait;
                    }
                    else if (parts.Length > 1 && parts[1] == "landscape" && (Screen.autorotateToLandscapeLeft || Screen.autorotateToLandscapeRight))
                    {
                        Screen.orientation = Screen.autorotateToLandscapeLeft ? ScreenOrientation.LandscapeLeft : ScreenOrientation.LandscapeRight;
                    }

                    Console.WriteLine("orientation: " + Screen.orientation);
                    break;
                case "click":
                    Transform target = parts.Length > 1 ? Find(uiRoot, parts[1]) : null;
                    if (target == null || !target.gameObject.activeInHierarchy)
                    {
                        Console.WriteLine("no active widget at '" + (parts.Length > 1 ? parts[1] : string.Empty) + "'");
                    }
                    else
                    {
                        // SendMessage calls OnClick on every script of the object that has one, so
                        // a button's handlers run as they would on a touch.
                        target.gameObject.SendMessage("OnClick");
                    }

                    break;
                case "type":
                    // type needs three fields. It writes the rest of the line into the UIInput's
                    // value, and only on an active object.
                    Transform field = parts.Length > 2 ? Find(uiRoot, parts[1]) : null;
                    UIInput input = field == null || !field.gameObject.activeInHierarchy ? null : field.GetComponent<UIInput>();
                    if (input == null)
                    {
                        Console.WriteLine("no active input at '" + (parts.Length > 1 ? parts[1] : string.Empty) + "'");
                    }
                    else
                    {
                        input.value = parts[2];
                    }

                    break;
                case "open":
                    // What the opener of a screen that src doesn't reach does: opens it with the
                    // text as its user data.
                    int formId;
                    if (parts.Length < 3 || !int.TryParse(parts[1], out formId))
                    {
                        Console.WriteLine("open <form id> <prefab asset path> [text]");
                    }
                    else
                    {
                        // The form goes into the "Default" group, and the optional text becomes
                        // its user data, or null.
                        GameEntry.UI.OpenUIForm(formId, parts[2], "Default", parts.Length > 3 ? parts[3] : null);
                    }

                    break;
                default:
                    Console.WriteLine("commands: show, click <path>, type <path> <text>, open <form id> <prefab asset path> [text], rotate <portrait|landscape>, quit");
                    break;
            }

            return true;
        }

        /// <summary>
        /// The object at this path, as `show` prints it, or null.
        /// </summary>
        private static Transform Find(Transform uiRoot, string path)
        {
            List<string> parts = new List<string>(path.Split('/'));
            // If the first name is not a child of UI Root, it is looked up among UI Root's
            // siblings. The walk then goes on from that sibling's own UI Root, without that first
            // name. A name found under UI Root wins over a sibling with the same name.
            Transform other = uiRoot.Find(parts[0]) == null ? uiRoot.parent.Find(parts[0]) : null;
            Transform current = other == null ? uiRoot : other.Find("UI Root");
            if (other != null)
            {
                parts.RemoveAt(0);
            }

            foreach (string part in parts)
            {
                if (current == null)
                {
                    return null;
                }

                // A trailing "#n" with a number picks the nth child with that name, counted from 1
                // in child order, hidden ones included, just as Show numbers them. For example,
                // TaskItem#2 is the second TaskItem child. #0 never matches. A suffix that is not
                // a number leaves the whole part as a plain name.
                int mark = part.LastIndexOf('#');
                int place;
                if (mark < 0 || !int.TryParse(part.Substring(mark + 1), out place))
                {
                    current = current.Find(part);
                }
                else
                {
                    Transform found = null;
                    foreach (Transform child in current)
                    {
                        if (child.name == part.Substring(0, mark) && --place == 0)
                        {
                            found = child;
                            break;
                        }
                    }

                    current = found;
                }
            }

            return current;
        }

        private static void Show(Transform transform, string path)
        {
            // The first pass counts every child, hidden ones too, so that a name gets a "#n"
            // suffix only when siblings share it.
            Dictionary<string, int> counts = new Dictionary<string, int>();
            foreach (Transform child in transform)
            {
                int count;
                counts[child.name] = counts.TryGetValue(child.name, out count) ? count + 1 : 1;
            }

            Dictionary<string, int> places = new Dictionary<string, int>();
            foreach (Transform child in transform)
            {
                int place;
                // The place is counted before the active check, so hidden siblings still use up
                // numbers. If the first of three TaskItems is hidden, the others print as #2 and
                // #3, which Find resolves the same way.
                places[child.name] = place = places.TryGetValue(child.name, out place) ? place + 1 : 1;
                if (!child.gameObject.activeInHierarchy)
                {
                    continue;
                }

                string childPath = path + "/" + child.name;
                if (counts[child.name] > 1)
                {
                    childPath += "#" + place;
                }

                string state = string.Empty;
                UILabel label = child.GetComponent<UILabel>();
                UIInput input = child.GetComponent<UIInput>();
                UISprite sprite = child.GetComponent<UISprite>();
                UIButton button = child.GetComponent<UIButton>();
                if (label != null)
                {
                    state += " [label] " + label.text;
                }

                if (input != null)
                {
                    state += " [input] " + input.value;
                }

                if (sprite != null)
                {
                    // ", grey" marks the grayscale effect, which is how AvatorItem shows a locked
                    // avatar.
                    state += " [sprite " + sprite.spriteName + (sprite.effectType == UIBasicSprite.EffectType.Grayscale ? ", grey" : string.Empty) + "]";
                }

                if (button != null)
                {
                    state += button.isEnabled ? " [button]" : " [button, disabled]";
                }

                Console.WriteLine("  " + childPath + state);
                // The walk is depth first, so a widget's subtree prints right after it, and hidden
                // widgets hide their whole subtree.
                Show(child, childPath);
            }
        }
    }
}
