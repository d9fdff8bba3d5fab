// The start of Glum Tom on .NET: it plays Unity's part. It registers the scenes that Scenes.cs builds in code,
// loads Splash (or the scene named by the first argument, as playing a scene in the editor does), then reads
// typed commands, one a line, printing each before it runs it; the frames run at 60 a second of game time.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Splash");
		string line;
		while((line = Console.ReadLine()) != null)
			if(!Command(line)) return 0;
		Command("quit");
		return 0;
	}

	internal static void Start(string scene)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		FacebookAndroid.Reset();
		TapjoyPlugin.Reset();
		Scenes.Register();
		Engine.LoadScene(scene);
	}

	// Runs one command; false when the game has ended.
	internal static bool Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0) return true;
		Console.WriteLine("> " + line.Trim());
		string arg = words.Length > 1 ? words[1].Trim() : "";
		float number;
		KeyCode key;
		switch(words[0])
		{
		case "wait":
			if(float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) Engine.Run(number);
			else Console.WriteLine("wait takes seconds");
			break;
		case "tap":
			UIButton button = FindInView<UIButton>(arg);
			if(button == null) { Console.WriteLine("no button " + arg + " in view"); break; }
			try { button.Tap(); }
			catch(Exception e) { Engine.Report(e); }
			Engine.Run(0.1f);
			break;
		case "swipe":
			int space = arg.LastIndexOf(' ');
			if(space < 0 || !float.TryParse(arg.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{ Console.WriteLine("swipe takes a name and a position"); break; }
			string name = arg.Substring(0, space).Trim();
			UIScrollList list = FindInView<UIScrollList>(name);
			if(list == null) { Console.WriteLine("no list " + name + " in view"); break; }
			list.ScrollListTo(number);
			Engine.Run(0.1f);
			break;
		case "tilt":
			if(float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) Input.acceleration = new Vector3(number, 0, 0);
			else Console.WriteLine("tilt takes a number");
			break;
		case "key":
			if(!Enum.TryParse(arg, out key)) { Console.WriteLine("no key " + arg); break; }
			Input.s_Down.Add(key);
			Engine.Frame();
			break;
		case "background":
			Engine.Pause(true);
			break;
		case "foreground":
			Engine.Pause(false);
			break;
		case "show":
			Console.Write(Show());
			break;
		case "quit":
			Engine.Quit();
			return false;
		default:
			Console.WriteLine("commands: wait S, tap NAME, swipe NAME P, tilt X, key NAME, background, foreground, show, quit");
			break;
		}
		if(!Engine.QuitRequested) return true;
		Engine.Quit();
		return false;
	}

	static string Plain(string name) { return name.Replace("(Clone)", ""); }

	// A control in a panel is in view while that panel is brought in; outside panels, while it is on the screen.
	static bool InView(Component c)
	{
		for(Transform t = c.transform; t != null; t = t.parent)
		{
			UIPanel panel = t.GetComponent<UIPanel>();
			if(panel != null) return panel.IsShowing;
		}
		Vector3 p = c.transform.position;
		float unit = Screen.height / 10f;
		return Math.Abs(p.x) <= Screen.width / 2f / unit + 0.5f && Math.Abs(p.y) <= Screen.height / 2f / unit + 0.5f;
	}

	// The control in view named NAME, or by a path Parent/Child of direct parents, names taken without "(Clone)".
	static T FindInView<T>(string path) where T : Component
	{
		string[] names = path.Split('/');
		foreach(T control in Engine.Find(typeof(T)))
		{
			Transform t = control.transform;
			int i = names.Length - 1;
			while(i >= 0 && t != null && Plain(t.name) == names[i]) { t = t.parent; i--; }
			if(i < 0 && InView(control)) return control;
		}
		return null;
	}

	static string Show()
	{
		StringBuilder text = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach(UIPanel panel in Engine.Find(typeof(UIPanel)))
			if(panel.IsShowing) text.Append("panel " + Plain(panel.name) + "\n");
		foreach(SpriteText sprite in Engine.Find(typeof(SpriteText)))
			if(InView(sprite)) text.Append("text " + Plain(sprite.name) + ": " + sprite.Text + "\n");
		foreach(UIStateToggleBtn toggle in Engine.Find(typeof(UIStateToggleBtn)))
			if(InView(toggle)) text.Append("toggle " + Plain(toggle.name) + ": " + toggle.StateName + "\n");
		foreach(GUIText gui in Engine.Find(typeof(GUIText)))
			text.Append("gui " + Plain(gui.name) + ": " + gui.text + " " + gui.material.color + "\n");
		foreach(MeshRenderer mesh in Engine.Find(typeof(MeshRenderer)))
			if(mesh.enabled) text.Append("mesh " + Plain(mesh.name) + " " + mesh.transform.position + Frames(mesh) + "\n");
		foreach(AudioSource audio in Engine.Find(typeof(AudioSource)))
			if(audio.isPlaying) text.Append("audio " + Plain(audio.name) + " pitch " + audio.pitch + (audio.mute ? " muted" : "") + "\n");
		text.Append(TapjoyPlugin.DisplayAdShown ? "ad shown\n" : "ad hidden\n");
		return text.ToString();
	}

	// What a sprite shows: the uv of the first corner of each quad of its mesh (its frame of the sprite sheet),
	// and its material's alpha where that is below 1.
	static string Frames(MeshRenderer mesh)
	{
		StringBuilder text = new StringBuilder();
		MeshFilter filter = mesh.GetComponent<MeshFilter>();
		Vector2[] uv = filter != null ? filter.mesh.uv : null;
		if(uv != null && uv.Length > 0)
		{
			text.Append(" uv");
			for(int i = 0; i < uv.Length; i += 4) text.AppendFormat(" ({0:0.####}, {1:0.####})", uv[i].x, uv[i].y);
		}
		if(mesh.material != null && mesh.material.color.a < 1f) text.AppendFormat(" alpha {0:0.###}", mesh.material.color.a);
		return text.ToString();
	}
}
