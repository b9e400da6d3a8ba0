// The start program. It does the engine's part on the stand-ins of stubs/: it builds each scene
// in code, wiring the scripts' public fields as a scene would, loads the menu, then reads one
// command a line as the player's input and steps frames (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Utility;

public static class Program
{
    /// <summary>The load or unload zone of each level, after its objective text.</summary>
    private static readonly Type[] Zones =
    {
        null, typeof(TrolleyScript), typeof(FinalColliderScript), typeof(SandBagFinalCollider),
        typeof(SandBagUnloadFinalScript), typeof(DeliveryColliderScript), typeof(LevelSixCollider),
        typeof(FinalColliderScript), typeof(FinalColliderScript), typeof(DeliveryColliderScript),
        typeof(SandBagFinalCollider),
    };

    public static void Main()
    {
        Start();
        // Stops at the end of input, when ReadLine gives null, or once Application.Quit has set
        // quitRequested, which is checked before each read.
        for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
            Do(line);
    }

    public static void Start(int scene = 0)
    {
        Engine.AddScene(0, "Menu", Menu);
        // The loading scene takes index 11, just past the ten levels, so the indexes 0 to 11 are
        // all taken.
        Engine.AddScene(11, "Loading", () => new GameObject("Loading").AddComponent<Loading>());
        for (int level = 1; level <= 10; level++)
        {
            // The lambda captures a copy made in each pass. Capturing the loop variable itself
            // would share one variable, and every level builder would run with level 11 after the
            // loop ends.
            int index = level;
            Engine.AddScene(index, index.ToString(), () => Level(index));
        }
        // Time.timeScale is static and outlives scenes. A value left from an earlier Start would
        // scale deltaTime and the Invoke clock in every frame.
        Time.timeScale = 1f;
        Engine.Load(scene);
        // The first frame runs before the player's first input.
        Engine.Frame();
    }

    public static void Do(string line)
    {
        // Runs of spaces count as one separator. A blank line gives no words and does nothing, not
        // even a Flush.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            // The body is the trolley only when the third word is Trailer, as in "enter Zone
            // Trailer"; otherwise it is the tractor, tagged Player. Only active objects are found,
            // so when none has the tag, body is null and a command that uses it throws and is
            // reported as skipped.
            var body = GameObject.FindGameObjectWithTag(words.Length > 2 && words[2] == "Trailer" ? "Trailer" : "Player");
            switch (words[0])
            {
                case "click": Click(words[1]); break;
                // Seconds become whole frames of 0.02 s: wait 1 runs 50 frames, while wait 0.01
                // gives 0.5, which Math.Round takes to the even 0, so no frame runs. This counts
                // engine steps, not scaled time, so with timeScale 0 frames pass while the Invoke
                // clock stands still.
                case "wait": Frames((int)Math.Round(Number(words[1]) / Engine.frameTime)); break;
                // Frame clears keyDown when it ends, so the key is seen in exactly this one frame.
                case "key": Input.keyDown = Enum.Parse<KeyCode>(words[1]); Frames(1); break;
                case "enter": Engine.Enter(body, Named(words[1])); break;
                case "leave": Engine.Exit(body, Named(words[1])); break;
                case "hit": Engine.Hit(body, Named(words[1])); break;
                // Enter, leave, hit and speed step no frame. Their effects print at the Flush
                // below.
                case "speed": body.GetComponent<RCC_CarControllerV3>().speed = Number(words[1]); break;
                case "drive":
                    body.transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                    // Only the heading about the vertical axis is set, so pitch and roll go back
                    // to zero.
                    body.transform.rotation = Quaternion.Euler(0, Number(words[4]), 0);
                    break;
                // With pinch 50, the second finger moves from x 1050 to 1000 while the first rests
                // at the origin, so their gap falls from 1050 to 1000.
                case "pinch":
                    // The second finger ends that many pixels nearer the first than it began.
                    Input.touches = new[] { new Touch(), new Touch { position = new Vector2(1000, 0), deltaPosition = new Vector2(-Number(words[1]), 0) } };
                    Frames(1);
                    break;
                // Sets the first UISlider in scene order. With no slider, First throws
                // InvalidOperationException, which is reported as skipped.
                case "slide": Engine.Objects.Select(o => o.GetComponent<UISlider>()).First(s => s != null).value = Number(words[1]); break;
                case "show": Show(Named(words[1])); break;
                default: throw new ArgumentException($"no command {words[0]}");
            }
        }
        catch (Exception e)
        {
            // A button pressed by Click runs through MethodInfo.Invoke, which wraps whatever the
            // method throws in TargetInvocationException, so the inner exception's message is
            // shown instead.
            Console.WriteLine($"skipped \"{line}\": {(e is TargetInvocationException ? e.InnerException : e).Message}");
        }
        // Runs after every command, including a skipped one, so changes made without stepping a
        // frame are printed now.
        Engine.Flush();
    }

    private static void Frames(int count)
    {
        for (; count > 0; count--)
            Engine.Frame();
    }

    /// <summary>
    /// Invariant culture makes a dot the decimal mark whatever the machine's locale. Text that is
    /// not a number throws FormatException, which Do reports.
    /// </summary>
    private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    private static GameObject Named(string name) => Engine.Find(name) ?? throw new ArgumentException($"no object {name}");

    /// <summary>A button press: the public method of that name on the script that has it.</summary>
    private static void Click(string method)
    {
        // Scripts are searched in object order, then in component order, and only the first match
        // is pressed. A same-named method on a later script is never reached.
        foreach (var script in Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            // DeclaredOnly limits the search to methods the script's own class declares, and
            // Type.EmptyTypes limits it to ones without parameters. Inherited members such as
            // Invoke are never matched.
            var button = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (button != null)
            {
                button.Invoke(script, null);
                return;
            }
        }
        throw new ArgumentException($"no button {method}");
    }

    private static void Show(GameObject o)
    {
        Console.WriteLine($"{o.name}: {(o.activeInHierarchy ? "active" : "inactive")}, position {o.transform.position}, rotation {o.transform.eulerAngles}");
        // Transform is left out because the header line already shows position and rotation.
        foreach (var c in o.GetComponents<Component>().Where(c => c is not Transform))
        {
            var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => (f.Name, Value: f.GetValue(c)));
            // Properties declared on Component (gameObject, transform, tag) are left out, since
            // they repeat the header or point back to the object.
            var properties = c.GetType().GetProperties().Where(p => p.DeclaringType != typeof(Component)).Select(p => (p.Name, Value: p.GetValue(c)));
            Console.WriteLine($"  {c.GetType().Name}: {string.Join(", ", fields.Concat(properties).Select(v => $"{v.Name} = {Text(v.Value)}"))}");
        }
    }

    /// <summary>
    /// Objects and components print as their object's name, and arrays element by element. A
    /// reference between objects therefore never recurses into the other object's fields.
    /// </summary>
    private static string Text(object value) => value switch
    {
        null => "none",
        GameObject g => g.name,
        Component c => c.gameObject.name,
        Array a => $"[{string.Join(", ", a.Cast<object>().Select(Text))}]",
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString(),
    };

    private static GameObject Make(string name, Vector3 position = default, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.position = position;
        o.transform.parent = parent?.transform;
        return o;
    }

    /// <summary>
    /// Sets each unset public object field of the script to the scene's object of the field's
    /// name, made with the field's component when there is none yet; PlayerVehicle is the tractor.
    /// </summary>
    private static void Wire(MonoBehaviour script, GameObject tractor = null)
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var type = field.FieldType;
            // Fields already set are left alone, as are fields that hold neither a GameObject nor
            // a component. Arrays such as General.CheckPoint fail this test and are skipped too.
            if (field.GetValue(script) != null || (type != typeof(GameObject) && !type.IsSubclassOf(typeof(Component))))
                continue;
            // Objects are looked up by field name. Fields of the same name on different scripts
            // therefore share one object, and a field named after an object already built gets
            // that object.
            var o = field.Name == "PlayerVehicle" ? tractor : Engine.Find(field.Name) ?? Make(field.Name);
            // A component field takes the object's existing component of that type, or a new one
            // when there is none.
            field.SetValue(script, type == typeof(GameObject) ? o : o.GetComponent(type) ?? o.AddComponent(type));
        }
    }

    private static void Menu()
    {
        var menu = Make("Menu").AddComponent<MainMenuScript>();
        // Range(2, 9) gives levels 2 to 10, so the locks are LevelLock02 to LevelLock10 and level
        // 1 has none.
        menu.LevelLock = Enumerable.Range(2, 9).Select(level => Make($"LevelLock{level:00}").AddComponent<UISprite>()).ToArray();
        Wire(menu);
        // This must follow Wire, because Wire makes the LockWidgetTwoToTen object.
        menu.LockWidgetTwoToTen.gameObject.AddComponent<LockRotation>();
        var restart = Make("Restart").AddComponent<restartCode>();
        restart.levelpannel = menu.LevelsPanelOneToTen.gameObject;
        // It is hidden while the scene is being built, so Change records this as the first state
        // and nothing prints.
        restart.levelpannel.SetActive(false);
        Wire(Make("Locks").AddComponent<lockScript>());
    }

    private static void Level(int level)
    {
        var tractor = Make("Tractor");
        // Do finds the tractor by this tag and the trolley by Trailer.
        tractor.tag = "Player";
        tractor.AddComponent<RCC_CarControllerV3>();
        tractor.AddComponent<BoxCollider>();
        Make("Tyre", new Vector3(1, 0.5f, 1), tractor).AddComponent<TireRotation>().Reference = tractor;
        var trolley = Make("Trolley", new Vector3(0, 0, -6));
        trolley.tag = "Trailer";
        trolley.AddComponent<BoxCollider>();

        var mainCamera = Make("MainCamera", new Vector3(0, 5, -10));
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<SmoothFollowCSharp>().target = tractor.transform;
        var secondryCamera = Make("SecondryCamera", new Vector3(0, 3, -8));
        secondryCamera.AddComponent<Camera>();
        secondryCamera.AddComponent<SecondryCameraScript>().Target = tractor.transform;

        var checkPoints = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Checkpoints stand at z 30, 60 and 90, and only the first starts active.
            checkPoints[i] = Make($"CheckPoint{i + 1}", new Vector3(0, 0, 30 * (i + 1)));
            checkPoints[i].AddComponent<CheckPointsScript>();
            checkPoints[i].AddComponent<CheckPointRotation>();
            checkPoints[i].AddComponent<BoxCollider>();
            checkPoints[i].SetActive(i == 0);
        }

        var route = Make("Route").AddComponent<PointCollection>();
        route.Points = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The points zigzag: (0, 0, 40), (40, 0, 80), (0, 0, 120).
            route.Points[i] = Make($"Point{i + 1}", new Vector3(i % 2 * 40, 0, 40 * (i + 1)), route.gameObject);
            route.Points[i].AddComponent<PointCollission>();
            route.Points[i].AddComponent<BoxCollider>();
        }
        var arrow = Make("Arrow");
        arrow.AddComponent<ArrowRotation>();
        arrow.AddComponent<FollowTarget>().target = tractor.transform;

        var hint = Make("Hint").AddComponent<InstructionsPanel>();
        hint.gameObject.AddComponent<BoxCollider>();
        Wire(hint);
        var pig = Make("Pig", new Vector3(10, 0, 10));
        pig.AddComponent<PigScript>();
        pig.AddComponent<Animation>();
        pig.AddComponent<CapsuleCollider>();
        Wire(Make("LevelSelection").AddComponent<levelSelectionCode>());

        var zone = Make("Zone", new Vector3(0, 0, 150));
        zone.AddComponent<MeshRenderer>();
        zone.AddComponent<BoxCollider>();
        // The level number picks the zone script from Zones, and the tractor goes into its
        // PlayerVehicle field.
        Wire((MonoBehaviour)zone.AddComponent(Zones[level]), tractor);

        var general = Make("General").AddComponent<General>();
        general.CheckPoint = checkPoints;
        general.GamePlayTimer = 120;
        // General is wired last, so its fields that share a name with objects made for the zone,
        // hint or level selection get those same objects.
        Wire(general, tractor);
        // Wire makes the three control panels. They are hidden during the build, so none of them
        // prints.
        foreach (var panel in new[] { general.ButtonControl, general.GyroControl, general.SteeringControl })
            panel.SetActive(false);
    }
}
