using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the app as a user would: the scene as the start builds it, on empty PlayerPrefs, driven
/// by the engine stand-in's frames, clicks and keys, read from what is on screen and what is saved.
/// </summary>
public abstract class igra
{
	protected StringWriter log = new StringWriter();

	protected igra()
	{
		Player.Quit();
		PlayerPrefs.Load("");
		Console.SetOut(log);
	}

	protected void start()
	{
		Scene.Build();
		Player.Frame(0.1f);
	}

	protected void click(string label)
	{
		Assert.True(Player.Click(label), "no button " + label);
		Player.Frame(0.1f);
	}

	protected void key(string k)
	{
		Player.Key(k);
	}

	/// <summary>
	/// Answers with the keys, q right and w wrong, one a frame.
	/// </summary>
	protected void otvechat(string keys)
	{
		foreach (char k in keys) key(k.ToString());
	}

	protected void wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds * 10); i > 0; i--) Player.Frame(0.1f);
	}

	protected GameObject find(string name, bool activeOnly = true)
	{
		return Player.Objects(activeOnly).FirstOrDefault(g => g.name == name);
	}

	protected bool on(string name)
	{
		return find(name) != null;
	}

	protected string text(string name)
	{
		return find(name).GetComponent<Text>().text;
	}

	protected string sprite(GameObject g)
	{
		Sprite s = g.GetComponent<Image>().sprite;
		return s ? s.name : null;
	}

	protected string title()
	{
		return text("BiletsTitle");
	}

	/// <summary>
	/// The sprite of paginator square n.
	/// </summary>
	protected string pagi(int n)
	{
		return sprite(find("Paginator").transform.GetChild(n - 1).GetChild(0).gameObject);
	}

	/// <summary>
	/// The answers' labels as shown, marks included.
	/// </summary>
	protected List<string> otvety()
	{
		return find("obj4Q").transform.Cast<Transform>().Where(t => t.gameObject.name == "otvetItem(Clone)").Select(t => t.GetChild(1).GetComponent<Text>().text).ToList();
	}

	/// <summary>
	/// Saved progress, as an earlier start would leave it: questions 1 to right of the ticket
	/// answered right, the rest of its 20 answered wrong.
	/// </summary>
	protected void resheno(int bilet, int right)
	{
		for (int q = 1; q <= 20; q++)
		{
			PlayerPrefs.SetInt("correctotvet_" + bilet + "_" + q, q <= right ? 2 : 3);
			PlayerPrefs.SetInt("saveotvet_" + bilet + "_" + q, q <= right == (q % 2 == 1) ? 1 : 2);
		}
	}
}
