// Does Unity's part for the game: loads the scene (the UI root and the world), runs frames, delivers commands, prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Build() makes the scene; Run(command) does one command of DESIGN.md's table (msg, call, tap, press, release, drag,
/// back, wait, show), runs frames for 0.5 s of real time after it (not after wait and show), and returns what was logged.
/// Game types are found by name, so the host does not depend on which of them exist yet.
/// </summary>
public class GameHost
{
	public const float SecondsAfterCommand = 0.5f;

	/// <summary>Starts the engine anew and loads the scene; returns the startup log.</summary>
	public string Build()
	{
		Engine.Reset();
		RegisterFacts();
		Spawn("UI_Manage", "UI Root");
		Spawn("GameCtrl", "World");
		Engine.Run(SecondsAfterCommand);
		return string.Join("\n", Engine.TakeLog());
	}

	/// <summary>The scene facts the game's code cannot tell: how many items a list holds, what an item prefab carries.</summary>
	void RegisterFacts()
	{
		RegisterStoreFacts();
		RegisterShopFacts();
		RegisterMapFacts();
		RegisterWorldFacts();
	}

	// The store, special offer and seven-day bonus windows.
	void RegisterStoreFacts()
	{
		PrefabBuilder.SetListCount(Type("UI_Store"), "storeItems", 6);
		PrefabBuilder.SetListCount(Type("UI_SevenDaily"), "itemsList", 7);
		// The offers lie in a grid that centres on one of them, inside a scroll view carrying its panel.
		var offer = Type("UI_SpecialOffer");
		PrefabBuilder.SetPrefab(offer, "specialOfferItemPrefab", PrefabBuilder.Build(Type("UI_SpecialOffer_Item"), "UI_SpecialOffer_Item"));
		var scrollView = PrefabBuilder.Build(typeof(UIScrollView), "uiScrollView");
		PrefabBuilder.AddBuilt(scrollView, typeof(UIPanel));
		var grid = PrefabBuilder.Build(typeof(UIGrid), "uiGrid");
		PrefabBuilder.AddBuilt(grid, typeof(UICenterOnChild));
		grid.transform.parent = scrollView.transform;
		PrefabBuilder.SetPrefab(offer, "uiScrollView", scrollView);
		PrefabBuilder.SetPrefab(offer, "scrollViewPanel", scrollView);
		PrefabBuilder.SetPrefab(offer, "uiGrid", grid);
		PrefabBuilder.SetPrefab(offer, "uiCenterOnChild", grid);
		var offerWindow = PrefabBuilder.Build(offer, "UI_SpecialOffer");
		scrollView.transform.parent = offerWindow.transform;
		Resources.Register("UIPrefab/UI_SpecialOffer", offerWindow);
		// The seven-day window carries its own panel, which the day-one tutorial refreshes.
		var sevenDaily = PrefabBuilder.Build(Type("UI_SevenDaily"), "UI_SevenDaily");
		PrefabBuilder.AddBuilt(sevenDaily, typeof(UIPanel));
		Resources.Register("UIPrefab/UI_SevenDaily", sevenDaily);
	}


	// The shop and its panels.
	void RegisterShopFacts()
	{
		// The level marks of the upgrade window: one up arrow per stat.
		PrefabBuilder.SetListCount(Type("UI_Shop_Upgrade"), "spriteUps", 5);
		// A row of the shop's list is a widget whose background drags the list; its equipped mark is a sprite; its price, defence and bullet count sit in their holders.
		var item = PrefabBuilder.Build(Type("UI_Shop_EquipmentItem"), "ShopItem");
		item.AddComponent<UIWidget>();
		item.transform.Find("buttonBackground").gameObject.AddComponent<UIDragScrollView>();
		item.transform.Find("objectEquiped").gameObject.AddComponent<UISprite>();
		foreach (var path in new[] { "objectMoney/spriteGem", "objectMoney/spriteGold", "objectMoney/labelMoney", "objectMoney/labelFree", "objectDefence/labelDefence", "objectBulletNum/lBulletNum" })
		{
			item.transform.Find(path.Split('/')[1]).parent = item.transform.Find(path.Split('/')[0]);
		}
		PrefabBuilder.SetPrefab(Type("UI_Shop_EquipmentList"), "ShopItemPrefab", item);
		// The window is a panel; its list scrolls a panel whose grid, centred on a child, holds the rows.
		var shop = PrefabBuilder.Build(Type("UI_Shop"), "UI_Shop");
		shop.AddComponent<UIPanel>();
		var list = shop.transform.Find("uiEquipmentList").gameObject.GetComponent(Type("UI_Shop_EquipmentList"));
		var view = list.transform.Find("uiScrollView");
		var grid = list.transform.Find("uiGrid");
		grid.parent = view;
		// The weapon slot icons sit on the weapon tab's backdrop.
		foreach (var slot in new[] { "WeaponKnife", "WeaponGunShort", "WeaponGunLong" })
		{
			list.transform.Find(slot).parent = list.transform.Find("WeaponModelBack");
		}
		Point(list, "scrollViewPanel", view.gameObject.AddComponent<UIPanel>());
		Point(list, "uiCenterOnChild", grid.gameObject.AddComponent<UICenterOnChild>());
		Resources.Register("UIPrefab/UI_Shop", shop);
		// The upgrade window's part cost sits in the holder it hides at the top level.
		var upgrade = shop.transform.Find("uiUpgrade");
		foreach (var part in new[] { "spriteNeedPart", "lNeedPartName", "labelNeedNum", "labelHaveNum" })
		{
			upgrade.Find(part).parent = upgrade.Find("CostPart");
		}
	}

	// Points a built field at a component another object carries, dropping the child built for it.
	static void Point(Component owner, string field, Component to)
	{
		var f = owner.GetType().GetField(field);
		Object.DestroyImmediate(((Component)f.GetValue(owner)).gameObject);
		f.SetValue(owner, to);
	}


	// The map and backpack.
	void RegisterMapFacts()
	{
		// Five backpack rows (the gun-part and skin tabs fill five); the map window is a panel of its own.
		PrefabBuilder.SetListCount(Type("UI_Map_BackPackCtrl"), "uiMapList", 5);
		var map = PrefabBuilder.Build(Type("UI_Map"), "UI_Map");
		map.AddComponent<UIPanel>();
		Resources.Register("UIPrefab/UI_Map", map);
	}


	// The game world: the HUD, the player and the missions.
	void RegisterWorldFacts()
	{
		// The HUD: which HUD objects sit under which, and the enemies' health bars in the world.
		PrefabBuilder.SetParent(Type("UI_PlayingUI"), "buttonShoot", "ObjectShootAndReload");
		PrefabBuilder.SetParent(Type("UI_PlayingUI"), "spriteShoot", "buttonShoot");
		PrefabBuilder.SetParent(Type("UI_PlayingUI"), "buttonBulletsReload", "ObjectShootAndReload");
		PrefabBuilder.SetParent(Type("UI_PlayingUI"), "buttonHorseSprint", "objectHorseSprint");
		PrefabBuilder.SetParent(Type("UI_PlayingUI"), "horseSprint", "objectHorseSprint");
		PrefabBuilder.SetParent(Type("UI_PlayingUI"), "buttonFollow", "uiFollow");
		foreach (var f in new[] { "buttonBuyBlood", "labelBuyCost", "spriteMoneyType", "spriteBlood" })
		{
			PrefabBuilder.SetParent(Type("UI_PlayingUI_BloodAdd"), f, "objectBuyBullets");
		}
		foreach (var f in new[] { "buttonBulletsBuy", "labelBuyCost", "spriteMoneyType", "spriteBuyBullet", "buyBulletWords" })
		{
			PrefabBuilder.SetParent(Type("UI_PlayingUI_BulletCtrl"), f, "objectBuyBullets");
		}
		PrefabBuilder.SetPrefab(Type("UI_PlayingUI_BloodFactory"), "BloodPrefab", PrefabBuilder.Build(Type("UI_PlayingUI_BloodFollow"), "BloodFollow"));
		Spawn("UI_PlayingUI_BloodFactory", "EnemyBloods");

		// The missions: the failure dialog's buttons sit in the part of the variant they belong to.
		PrefabBuilder.SetParent(Type("UI_MissionFailed"), "buttonRetry", "objectRetry");
		foreach (var f in new[] { "buttonRetry2", "buttonContinue", "btUnityAds", "objectCost", "objectFreeContinue" })
		{
			PrefabBuilder.SetParent(Type("UI_MissionFailed"), f, "objectRetryContinue");
		}
		PrefabBuilder.SetParent(Type("UI_MissionFailed"), "sUnityAds", "btUnityAds");
		PrefabBuilder.SetParent(Type("UI_MissionFailed"), "labelCost", "objectCost");
		PrefabBuilder.SetParent(Type("UI_MissionFailed"), "spriteCost", "objectCost");
		PrefabBuilder.SetParent(Type("UI_MissionFailed"), "lFreeTimes", "objectFreeContinue");

		// The player: a whisky bottle on the road ahead of the start, a box on the collectable
		// layer (GameCtrl.CollectBoxLayer).
		var bottle = PrefabBuilder.Build(Type("ColliderCollectable"), "Whisky0");
		bottle.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.4f, 0.2f);
		bottle.layer = 12;
		bottle.transform.position = new Vector3(0f, 1.2f, 20f);
		Engine.AddToScene(bottle);

		// Shoot practice and quick draw (their windows are not here): the practice spot right of the start, facing a
		// target on the practice layer (GameCtrl.ShootTargetLayer) 10 m ahead; the quick-draw start left of it, facing east.
		var practice = PrefabBuilder.Build(Type("ShootPracticePosCtrl"), "ShootPracticePos");
		practice.transform.position = new Vector3(20f, 0f, 0f);
		Engine.AddToScene(practice);
		var target = PrefabBuilder.Build(Type("ShootTargetCollider"), "ShootTarget0");
		target.AddComponent<BoxCollider>().size = new Vector3(1f, 1f, 0.2f);
		target.layer = 13;
		target.transform.position = new Vector3(20f, 1.2f, 10f);
		Engine.AddToScene(target);
		var quickDraw = PrefabBuilder.Build(Type("QuickDrawPosCtrl"), "QuickDrawPos");
		quickDraw.transform.position = new Vector3(-20f, 0f, 0f);
		quickDraw.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Engine.AddToScene(quickDraw);
	}

	static void Spawn(string typeName, string name)
	{
		var type = Type(typeName);
		GameObject go;
		if (type == null)
		{
			Say("no type " + typeName + " yet: " + name + " is empty");
			go = new GameObject(name);
		}
		else
		{
			go = PrefabBuilder.Build(type, name);
		}
		Engine.AddToScene(go);
	}

	static System.Type Type(string name)
	{
		return PrefabBuilder.FindType(name);
	}

	static void Say(string line)
	{
		Engine.Print("[host] " + line);
	}

	public string Run(string command)
	{
		var words = Split(command.Trim(), ' ');
		bool timed = true;
		if (words.Count > 0)
		{
			string rest = command.Trim().Substring(words[0].Length).Trim();
			try
			{
				switch (words[0])
				{
				case "msg":
					Msg(words);
					break;
				case "call":
					Call(words);
					break;
				case "tap":
					Deliver("tap", rest, go => NGUITools.Click(go));
					break;
				case "press":
					Deliver("press", rest, go => NGUITools.Press(go, true));
					break;
				case "release":
					Deliver("release", rest, go => NGUITools.Press(go, false));
					break;
				case "drag":
					var delta = new Vector2(Number(words[words.Count - 2]), Number(words[words.Count - 1]));
					Deliver("drag", string.Join(" ", words.Skip(1).Take(words.Count - 3)), go => NGUITools.Drag(go, delta));
					break;
				case "back":
					Engine.PressBack();
					break;
				case "wait":
					Engine.Run(Number(words[1]));
					timed = false;
					break;
				case "show":
					Show(rest.Length == 0 ? null : rest);
					timed = false;
					break;
				default:
					Say("unknown command " + words[0]);
					timed = false;
					break;
				}
			}
			catch (TargetInvocationException e)
			{
				Say("exception: " + Engine.Describe(e.InnerException));
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidOperationException || e is OverflowException)
			{
				Say("error: " + e.Message);
			}
		}
		if (timed)
		{
			Engine.Run(SecondsAfterCommand);
		}
		return string.Join("\n", Engine.TakeLog());
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>msg NAME [PARAM]: UI_Manage.HandleMessage(NAME, PARAM).</summary>
	void Msg(List<string> words)
	{
		var manage = Type("UI_Manage");
		var instance = manage == null ? null : Instance(manage);
		if (instance == null)
		{
			throw new InvalidOperationException("no UI_Manage");
		}
		var handle = manage.GetMethod("HandleMessage", BindingFlags.Public | BindingFlags.Instance);
		var ps = handle.GetParameters();
		var args = new object[ps.Length];
		args[0] = Enum.Parse(ps[0].ParameterType, words[1]);
		for (int i = 1; i < ps.Length; ++i)
		{
			args[i] = i + 1 < words.Count ? Parse(words[i + 1], ps[i].ParameterType) : ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
		}
		handle.Invoke(instance, args);
	}

	/// <summary>call TYPE[.field...] METHOD ARGS...: a public method on the live instance, or a static one.</summary>
	void Call(List<string> words)
	{
		var parts = words[1].Split('.');
		var type = Type(parts[0]);
		if (type == null)
		{
			throw new ArgumentException("no type " + parts[0]);
		}
		object target = Instance(type);
		for (int i = 1; i < parts.Length; ++i)
		{
			var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
			var f = type.GetField(parts[i], flags);
			var p = f == null ? type.GetProperty(parts[i], flags) : null;
			if (f == null && p == null)
			{
				throw new ArgumentException(type.Name + " has no public " + parts[i]);
			}
			target = f != null ? f.GetValue(target) : p.GetValue(target);
			if (target == null || (target is Object o && !o))
			{
				throw new ArgumentException(string.Join(".", parts.Take(i + 1)) + " is null");
			}
			type = target.GetType();
		}
		var args = words.Skip(3).ToList();
		var methods = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy)
			.Where(m => m.Name == words[2] && m.GetParameters().Length >= args.Count && m.GetParameters().Count(p => !p.HasDefaultValue) <= args.Count);
		Exception failed = new ArgumentException(type.Name + " has no public " + words[2] + " taking " + args.Count + " arguments");
		foreach (var m in methods)
		{
			object[] values;
			try
			{
				values = Arguments(args, m.GetParameters());
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
			{
				failed = e;
				continue;
			}
			if (!m.IsStatic && target == null)
			{
				throw new ArgumentException("no live " + type.Name);
			}
			var result = m.Invoke(m.IsStatic ? null : target, values);
			if (m.ReturnType != typeof(void))
			{
				Say("-> " + (result == null ? "null" : result.ToString()));
			}
			return;
		}
		throw failed;
	}

	/// <summary>The first live active component of that type, else its static GetInstance()/Instance/instance.</summary>
	static object Instance(System.Type type)
	{
		if (typeof(Component).IsAssignableFrom(type))
		{
			var live = Object.FindObjectOfType(type);
			if (live != null)
			{
				return live;
			}
		}
		var flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
		var get = type.GetMethod("GetInstance", flags, null, System.Type.EmptyTypes, null);
		if (get != null)
		{
			return get.Invoke(null, null);
		}
		foreach (var name in new[] { "Instance", "instance" })
		{
			var p = type.GetProperty(name, flags);
			if (p != null)
			{
				return p.GetValue(null);
			}
			var f = type.GetField(name, flags);
			if (f != null)
			{
				return f.GetValue(null);
			}
		}
		return null;
	}

	static object[] Arguments(List<string> args, ParameterInfo[] ps)
	{
		var values = new object[ps.Length];
		for (int i = 0; i < ps.Length; ++i)
		{
			values[i] = i < args.Count ? Parse(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
		}
		return values;
	}

	/// <summary>
	/// Reads one argument for a parameter of type t: null, "quoted text", true/false, numbers, enum names, Vector2/Vector3(x,y[,z]),
	/// Type(a,b,...) by the constructor with that many parameters, a path for a GameObject or component; for an object
	/// parameter a bare word is a UIWindows value.
	/// </summary>
	public static object Parse(string s, System.Type t)
	{
		t = Nullable.GetUnderlyingType(t) ?? t;
		if (s == "null")
		{
			return null;
		}
		if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
		{
			return s.Substring(1, s.Length - 2);
		}
		int open = s.IndexOf('(');
		if (open > 0 && s.EndsWith(")"))
		{
			return Construct(s.Substring(0, open), Split(s.Substring(open + 1, s.Length - open - 2), ','));
		}
		if (t.IsEnum)
		{
			return Enum.Parse(t, s);
		}
		if (t == typeof(string))
		{
			return s;
		}
		if (t == typeof(bool))
		{
			return bool.Parse(s);
		}
		if (t.IsPrimitive)
		{
			return Convert.ChangeType(double.Parse(s, CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
		}
		if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
		{
			var go = Find(s).FirstOrDefault(g => g.activeInHierarchy);
			if (go == null)
			{
				throw new ArgumentException("no active object " + s);
			}
			return t == typeof(GameObject) ? go : (object)go.GetComponent(t);
		}
		if (t == typeof(object))
		{
			if (s == "true" || s == "false")
			{
				return s == "true";
			}
			if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
			{
				return i;
			}
			if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
			{
				return f;
			}
			var windows = Type("UIWindows");
			if (windows != null)
			{
				return Enum.Parse(windows, s);
			}
		}
		throw new ArgumentException("cannot read " + s + " as " + t.Name);
	}

	static object Construct(string typeName, List<string> args)
	{
		if (typeName == "Vector3" || typeName == "Vector2")
		{
			var n = args.Select(Number).ToList();
			return typeName == "Vector2" ? (object)new Vector2(n[0], n[1]) : new Vector3(n[0], n[1], n.Count > 2 ? n[2] : 0f);
		}
		var type = Type(typeName);
		if (type == null)
		{
			throw new ArgumentException("no type " + typeName);
		}
		foreach (var ctor in type.GetConstructors())
		{
			var ps = ctor.GetParameters();
			if (ps.Length >= args.Count && ps.Count(p => !p.HasDefaultValue) <= args.Count)
			{
				return ctor.Invoke(Arguments(args, ps));
			}
		}
		throw new ArgumentException("no constructor " + typeName + " taking " + args.Count + " arguments");
	}

	/// <summary>Splits at the separator outside parentheses and quotes; empty parts are dropped.</summary>
	static List<string> Split(string s, char separator)
	{
		var parts = new List<string>();
		var current = new StringBuilder();
		int depth = 0;
		bool quoted = false;
		foreach (char c in s)
		{
			if (c == '"')
			{
				quoted = !quoted;
			}
			else if (!quoted && c == '(')
			{
				depth++;
			}
			else if (!quoted && c == ')')
			{
				depth--;
			}
			if (!quoted && depth == 0 && (c == separator || (separator == ' ' && char.IsWhiteSpace(c))))
			{
				if (current.ToString().Trim().Length > 0)
				{
					parts.Add(current.ToString().Trim());
				}
				current.Clear();
				continue;
			}
			current.Append(c);
		}
		if (current.ToString().Trim().Length > 0)
		{
			parts.Add(current.ToString().Trim());
		}
		return parts;
	}

	/// <summary>The scene's objects whose path ends with path (whole "/"-separated segments).</summary>
	static List<GameObject> Find(string path)
	{
		path = path.Trim('/');
		return Engine.SceneObjects().Where(go =>
		{
			string full = Engine.PathOf(go);
			return full == path || full.EndsWith("/" + path);
		}).ToList();
	}

	/// <summary>
	/// Delivers a touch to the first active object matching path (path#n: the n-th, as the rows of a list share one name),
	/// or says why it is ignored.
	/// </summary>
	static void Deliver(string what, string path, Func<GameObject, string> send)
	{
		int hash = path.LastIndexOf('#');
		int nth = 1;
		if (hash > 0 && int.TryParse(path.Substring(hash + 1), out nth))
		{
			path = path.Substring(0, hash);
		}
		var found = Find(path);
		if (found.Count == 0)
		{
			Say(what + " " + path + ": no such object");
			return;
		}
		var go = found.Where(g => g.activeInHierarchy).Skip(nth - 1).FirstOrDefault() ?? found[0];
		string why = send(go);
		if (why != null)
		{
			Say(what + " " + Engine.PathOf(go) + " ignored: " + why);
		}
	}

	/// <summary>Lists the active objects under path (or everything) that carry a label, a sprite, a button or a listener.</summary>
	static void Show(string path)
	{
		var tops = path == null ? Engine.Roots : Find(path);
		if (tops.Count == 0)
		{
			Say("show " + path + ": no such object");
			return;
		}
		var seen = new HashSet<GameObject>();
		foreach (var top in tops)
		{
			if (!top.activeInHierarchy)
			{
				Say(Engine.PathOf(top) + " is inactive");
				continue;
			}
			ShowTree(top, seen);
		}
	}

	static void ShowTree(GameObject go, HashSet<GameObject> seen)
	{
		if (!go.activeInHierarchy || !seen.Add(go))
		{
			return;
		}
		var label = go.GetComponent<UILabel>();
		var sprite = go.GetComponent<UISprite>();
		var button = go.GetComponent<UIButton>();
		if (label != null || sprite != null || button != null || go.GetComponent<UIEventListener>() != null)
		{
			var line = new StringBuilder(Engine.PathOf(go));
			if (label != null)
			{
				line.Append(" \"").Append((label.text ?? "").Replace("\n", "\\n")).Append('"');
			}
			if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
			{
				line.Append(" sprite=").Append(sprite.spriteName);
			}
			if (button != null && !button.isEnabled)
			{
				line.Append(" [disabled]");
			}
			Engine.Print(line.ToString());
		}
		for (int i = 0; i < go.transform.childCount; ++i)
		{
			ShowTree(go.transform.GetChild(i).gameObject, seen);
		}
	}
}
