// Does the host's part for the garage screen, as the scene and Unity's player loop would: builds
// the screen's objects, turns the screen on, runs the clock and hands typed clicks to Upgrade.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garage scene: the screen with Upgrade and the objects beside it that it calls.
/// </summary>
public class Garage
{
	public GameObject screen;
	public Upgrade upgrade;
	public UIManager ui;
	public AudioSource music;

	/// <summary>
	/// The managers go on active objects, so they are woken as they are added and their Awake sets
	/// the static instances. The screen stays hidden until every Upgrade field is filled, so its
	/// Awake and OnEnable, run by SetActive(true) at the end, see all its parts.
	/// </summary>
	public static Garage Build()
	{
		Garage garage = new Garage();
		GameObject manager = new GameObject("UIManager");
		garage.ui = manager.AddComponent<UIManager>();
		garage.ui.shopPage = Page("shop");
		garage.ui.loadingPage = Page("loading");
		garage.ui.settingsPage = Page("settings");
		garage.ui.levelSelectionPage = Page("levelSelection");
		GameObject sound = new GameObject("SoundManager");
		garage.music = sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundManager>().PlayMusicLoop = new AudioClip { name = "music" };
		new GameObject("GirlGameConfigs").AddComponent<GirlGameConfigs>();

		garage.screen = Page("garage");
		Upgrade upgrade = garage.upgrade = garage.screen.AddComponent<Upgrade>();
		// Each public instance field that Upgrade itself declares gets an object named after it:
		// GameObject fields take the object, Text and Button fields a new component on it, and
		// other types are set below.
		foreach (FieldInfo field in typeof(Upgrade).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			GameObject part = new GameObject(field.Name);
			if (field.FieldType == typeof(GameObject))
			{
				field.SetValue(upgrade, part);
			}
			else if (field.FieldType == typeof(Text))
			{
				field.SetValue(upgrade, part.AddComponent<Text>());
			}
			else if (field.FieldType == typeof(Button))
			{
				field.SetValue(upgrade, part.AddComponent<Button>());
			}
		}
		// vehicleN sits at index N-1 and costs (N-1)*100: vehicle 1 is free, vehicle 2 costs 100,
		// vehicle 3 costs 200.
		Transform shelf = new GameObject("vehicles").transform;
		upgrade.vehicles = new GameObject[Upgrade.totalVehicles];
		upgrade.vehicleCost = new int[Upgrade.totalVehicles];
		for (int i = 0; i < Upgrade.totalVehicles; i++)
		{
			upgrade.vehicles[i] = new GameObject("vehicle" + (i + 1));
			upgrade.vehicles[i].transform.parent = shelf;
			upgrade.vehicleCost[i] = i * 100;
		}
		upgrade.shareVehicles = new List<int> { 3 };
		garage.screen.SetActive(true);
		return garage;
	}

	static GameObject Page(string name)
	{
		GameObject page = new GameObject(name);
		page.SetActive(false);
		return page;
	}

	/// <summary>
	/// One line of what the screen shows.
	/// </summary>
	public string Describe()
	{
		// FindIndex gives -1 when no vehicle is active, printed as vehicle 0; otherwise the
		// one-based number of the first active one.
		int shown = Array.FindIndex(upgrade.vehicles, vehicle => vehicle.activeSelf) + 1;
		string pages = "";
		// Each active page adds a space and its name, so the garage with the shop open prints
		// "pages garage shop".
		foreach (GameObject page in new[] { screen, ui.shopPage, ui.loadingPage, ui.settingsPage, ui.levelSelectionPage })
		{
			pages += page.activeSelf ? " " + page.name : "";
		}
		return string.Format("vehicle {0} \"{1}\" | {2} {3} | coins {4} | prev {5} next {6} | continue {7} buy {8} share {9} | 3D {10} | pages{11} | level {12} | mg {13} | video scale {14}",
			shown, upgrade.vehicleName.text, upgrade.unlockstatus.text, upgrade.dispvehiclecost.text, upgrade.totalcoins.text,
			On(upgrade.prevbtn.enabled), On(upgrade.nextbtn.enabled), On(upgrade.continueBtn.activeSelf), On(upgrade.buyBtn.activeSelf),
			On(upgrade.ShareBtn.activeSelf), On(upgrade.Set3D.activeSelf), pages, Application.loadedLevelName, upgrade.mg.transform.localPosition,
			upgrade.watchvidcons.transform.localScale);
	}

	static string On(bool value)
	{
		return value ? "on" : "off";
	}
}

public static class Program
{
	public static void Main()
	{
		Garage garage = Garage.Build();
		string line;
		// Reads until end of input: "wait S" runs S seconds, "open" turns the screen back on, and
		// one word naming a parameterless public method declared on Upgrade calls it.
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			MethodInfo click = words.Length == 1 ? typeof(Upgrade).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) : null;
			if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds))
			{
				// Seconds become round(seconds*60) frames, so 0.5 runs 30 frames.
				Time.Advance(seconds);
			}
			else if (line.Trim() == "open")
			{
				garage.screen.SetActive(true);
			}
			else if (click != null)
			{
				click.Invoke(garage.upgrade, null);
			}
			else
			{
				Console.WriteLine("unknown: " + line);
			}
			// Every line, unknown ones too, then runs one frame so Start, Update, tweens and due
			// Invokes move on before the state is printed.
			Time.Advance(1f / 60);
			Console.WriteLine(garage.Describe());
		}
	}
}
