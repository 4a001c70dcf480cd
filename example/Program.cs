// The host: plays Unity's part for the game's scripts. It starts at the Splash scene and reads a player's commands
// from standard input, one a line (see README); one frame is 1/30 s.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

// Fills Engine.scenes with the scene builders, keyed by name, before the first scene, Splash, is
// loaded.
Scenes.register();
Application.identifier = "com.example.flightgame";
SceneManager.LoadScene("Splash");
// One command a line; the loop, and with it the program, ends when ReadLine returns null at the
// end of input.
for (string line; (line = Console.ReadLine()) != null;)
{
	// Piped or file input does not appear on screen, so each non-blank command is printed after ">
	// " ahead of its output.
	if (Console.IsInputRedirected && line.Trim().Length > 0)
	{
		Console.WriteLine("> " + line.Trim());
	}
	Commands.run(line);
}

public static class Commands
{
	// A mistyped command or a name that isn't there: one line, and the game goes on.
	class Miss : Exception
	{
		public Miss(string message) : base(message) { }
	}

	/// <summary>
	/// Every MonoBehaviour type in the two assemblies; click matches TARGET against their names and
	/// searches them for the method.
	/// </summary>
	static readonly Type[] scripts = new[] { typeof(UI_Manager).Assembly, typeof(Engine).Assembly }
		.SelectMany(a => a.GetTypes()).Where(t => typeof(MonoBehaviour).IsAssignableFrom(t)).ToArray();
	/// <summary>
	/// The generic GetComponent&lt;T&gt;(), which click closes over a type known only at run time.
	/// </summary>
	static readonly MethodInfo getComponent = typeof(GameObject).GetMethods().First(m => m.Name == "GetComponent" && m.IsGenericMethod);

	public static void run(string line)
	{
		// Empty entries are dropped, so "wait   2" gives ["wait", "2"]; blank lines and lines
		// starting with # do nothing.
		string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#"))
		{
			return;
		}
		try
		{
			switch (a[0])
			{
			case "wait":
				Engine.Wait(number(a, 1));
				break;
			case "click":
				// Later words are rejoined, single-spaced, into one argument, or null when there
				// are none; a bare "click" passes "", which click rejects because it has no dot.
				click(a.Length > 1 ? a[1] : "", a.Length > 2 ? string.Join(" ", a.Skip(2)) : null);
				break;
			case "slide" when a.Length > 2:
				// The words between the command and the last one form the name: "slide Handle
				// Slide Area 3" sets "Handle Slide Area" to 3.
				slide(find(string.Join(" ", a.Skip(1).SkipLast(1))), number(a, a.Length - 1));
				break;
			case "key" when a.Length == 2 && a[1] == "escape":
				Engine.PressKey(KeyCode.Escape);
				Engine.Frame();
				break;
			case "fly":
				plane().GetComponent<Rigidbody>().velocity = new Vector3(number(a, 1), number(a, 2), number(a, 3));
				break;
			case "enter" when a.Length > 1:
				Engine.Enter(find(string.Join(" ", a.Skip(1))), plane());
				break;
			case "stay" when a.Length > 1:
				Engine.Stay(find(string.Join(" ", a.Skip(1))), plane());
				Engine.Frame();
				break;
			case "hit" when a.Length > 1:
				Engine.Hit(find(string.Join(" ", a.Skip(1))), plane());
				break;
			case "background":
				Engine.Broadcast("OnApplicationPause", true);
				Engine.Broadcast("OnApplicationFocus", false);
				break;
			case "foreground":
				Engine.Broadcast("OnApplicationFocus", true);
				Engine.Broadcast("OnApplicationPause", false);
				break;
			case "lowmemory":
				Engine.LowMemory();
				break;
			case "show":
				show();
				break;
			default:
				throw new Miss("unknown command: " + line.Trim());
			}
		}
		catch (Miss miss)
		{
			// Only Miss is caught; an exception from a game script leaves run, and the read loop
			// has no handler for it.
			Console.WriteLine(miss.Message);
		}
	}

	static float number(string[] a, int i)
	{
		// Invariant culture parses "0.5" in any locale; "fly 1 2" has no fourth word and throws a
		// Miss quoting the whole command.
		return a.Length > i && float.TryParse(a[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : throw new Miss("expected a number: " + string.Join(" ", a));
	}

	static GameObject find(string name)
	{
		// Active objects sort first (key false), and OrderBy keeps list order among equals, so an
		// inactive match is returned only when no active one exists.
		return Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault() ?? throw new Miss("no object named " + name);
	}

	static GameObject plane()
	{
		var gm = UnityEngine.Object.FindObjectOfType<Game_Manager>();
		return gm != null && gm.gamePlay_active_plane.activeInHierarchy ? gm.gamePlay_active_plane : throw new Miss("no plane in flight");
	}

	static void slide(GameObject go, float value)
	{
		(go.GetComponent<Slider>() ?? throw new Miss("no slider on " + go.name)).value = value;
		// A slider that also carries InputAxisScrollbar, like the speed slider, passes the value
		// to it as well.
		go.GetComponent<InputAxisScrollbar>()?.HandleInput(value);
	}

	// A button press or an animation event: TARGET is a script's type, or else the name of the object that has the method.
	static void click(string target, string arg)
	{
		// The last dot splits: "a.b.c" gives name "a.b" and method "c"; a target with no dot or a
		// leading dot is a usage error.
		int dot = target.LastIndexOf('.');
		string name = dot > 0 ? target.Substring(0, dot) : throw new Miss("usage: click TARGET.method [arg]"), method = target.Substring(dot + 1);
		Type type = scripts.FirstOrDefault(t => t.Name == name);
		object on = type != null ? UnityEngine.Object.FindObjectOfType(type) : null;
		var go = Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		// TARGET is taken as an object name only when no script of that type is found; the first
		// script type that has that public method and is attached to the object supplies the
		// target.
		if (on == null && go != null)
		{
			on = scripts.Where(t => t.GetMethods().Any(m => m.Name == method)).Select(t => getComponent.MakeGenericMethod(t).Invoke(go, null)).FirstOrDefault(c => c != null);
		}
		if (on == null)
		{
			throw new Miss(go == null ? "nothing active named " + name : "no method " + method + " on " + name);
		}
		int given = arg == null ? 0 : 1;
		// Candidates require no more than given arguments and accept at least that many; a
		// non-integer argument sorts int-first overloads last, so "abc" reaches f(string) before
		// f(int).
		MethodInfo call = on.GetType().GetMethods()
			.Where(m => m.Name == method && m.GetParameters().Count(p => !p.IsOptional) <= given && m.GetParameters().Length >= given)
			.OrderBy(m => given == 1 && m.GetParameters()[0].ParameterType == typeof(int) && !int.TryParse(arg, out _))
			.FirstOrDefault() ?? throw new Miss("no method " + method + " on " + on.GetType().Name);
		object[] args = call.GetParameters().Select((p, i) => i < given ? convert(arg, p.ParameterType) : p.DefaultValue).ToArray();
		try
		{
			call.Invoke(on, args);
		}
		catch (TargetInvocationException e)
		{
			// Rethrows the script's own exception, with its stack trace, in place of the
			// reflection wrapper.
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
	}

	static object convert(string arg, Type type)
	{
		try
		{
			// Enums parse by name; other types go through Convert.ChangeType, e.g. "2.5" for
			// float; any failure becomes a Miss.
			return type.IsEnum ? Enum.Parse(type, arg) : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
		{
			throw new Miss("not a " + type.Name + ": " + arg);
		}
	}

	// The screen: the canvas's active objects with their text, slider value or fill (and tint), a mesh effect's colours
	// and a locked button's mark; then the level and the plane.
	static void show()
	{
		var roots = Engine.objects.Where(o => o.transform.parent == null && o.activeInHierarchy).ToList();
		var canvas = roots.Where(o => o.name == "Canvas").ToList();
		// If any active root is named Canvas, only canvases print; otherwise every active root
		// prints.
		foreach (var root in canvas.Count > 0 ? canvas : roots)
		{
			Console.Write(render(root.transform, 0));
		}
		var gm = UnityEngine.Object.FindObjectOfType<Game_Manager>();
		if (gm != null)
		{
			var p = gm.gamePlay_active_plane;
			Console.WriteLine(p.activeInHierarchy
				? FormattableString.Invariant($"level {Game_Manager.levelIndex}, plane {p.name} at {p.transform.position}, speed {p.GetComponent<Rigidbody>().velocity.magnitude:0.#}")
				: $"level {Game_Manager.levelIndex}, plane {gm.gamePlayAeroplaneParent.transform.GetChild(gm.aeroplaneIndex).name} not flying");
		}
	}

	static string tint(Color c)
	{
		// Exact matches with green and yellow are checked first; any other colour with alpha under
		// 0.5 counts as faded.
		return c.Equals(Color.green) ? " green" : c.Equals(Color.yellow) ? " yellow" : c.a < 0.5f ? " faded" : "";
	}

	// A graphic with a mesh effect: the colours it was last drawn in, at its bottom and its top.
	static string drawn(Graphic graphic)
	{
		var colours = graphic.vertices.OrderBy(v => v.position.y).Select(v => v.color.r + "," + v.color.g + "," + v.color.b).ToList();
		return graphic.GetComponent<BaseMeshEffect>() != null && colours.Count > 0 ? " (bottom " + colours.First() + " top " + colours.Last() + ")" : "";
	}

	// One line an object, indented by depth; a run of alike siblings (the level path's dots) prints once with its count.
	static string render(Transform t, int depth)
	{
		var go = t.gameObject;
		// activeSelf is enough here because only the children of printed, and so active, parents
		// are reached; an inactive object hides its whole subtree.
		if (!go.activeSelf)
		{
			return "";
		}
		string value = go.GetComponent<Text>() is Text text ? ": " + text.text
			: go.GetComponent<Slider>() is Slider slider ? FormattableString.Invariant($" = {slider.value:0.##}")
			: go.GetComponent<Image>() is Image image ? FormattableString.Invariant($" fill {image.fillAmount:0.##}") + tint(image.color) : "";
		string marks = (go.GetComponent<Graphic>() is Graphic graphic ? drawn(graphic) : "") + (go.GetComponent<Button>() is Button button && !button.interactable ? " locked" : "");
		string lines = new string(' ', 2 * depth) + go.name + value + marks + "\n";
		// Hidden children are dropped before grouping, so they do not split a run of alike
		// siblings.
		var children = Enumerable.Range(0, t.childCount).Select(i => render(t.GetChild(i), depth + 1)).Where(s => s != "").ToList();
		for (int i = 0, n; i < children.Count; i += n)
		{
			for (n = 1; i + n < children.Count && children[i + n] == children[i]; n++)
			{
			}
			// Neighbours with equal text, subtrees included, collapse into one: the 40 path dots,
			// when alike, print as one line ending "(40 alike)"; for a multi-line subtree the
			// count follows its last line.
			lines += n > 1 ? children[i].TrimEnd('\n') + " (" + n + " alike)\n" : children[i];
		}
		return lines;
	}
}
