/*
 * Builds the whole app in one pass from a handful of static helpers. obj parents each new object
 * under a given parent, and text, image, button, screen and item build on it. Build assigns the
 * shared static fields first (managers, the backgrounds and the prefabs), because layout and the
 * Back buttons read them later. layout, list and exam take the script as dynamic, so one helper
 * can fill the same-named fields of different script types. Every text that layout and exam create
 * is collected in txtObjects and handed to NightSkinManager at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the Unity scene held (shared/SCENE.md): every screen with its scripts and the
/// fields they read, the side menu, the prefabs and every button's handler. It is built under an
/// inactive root that is switched on at the end, so each OnEnable finds its fields set.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Shared between Build and the helpers and reassigned by each Build. layout copies the prefabs
	/// and backgrounds into scripts, so Build must set them before any layout call. The Back
	/// buttons read managers only when clicked.
	/// </summary>
	static GameObject managers, BGWhite, BG2top, otvetItem, paginatorItem, tipItem;
	/// <summary>
	/// Texts that the night skin recolours. layout and exam append to it, and Build clears it first
	/// so a second Build does not carry texts from the first scene.
	/// </summary>
	static List<GameObject> txtObjects;

	/// <summary>
	/// Every other helper creates its object here. Passing false to SetParent keeps the new
	/// object's local position rather than its world position.
	/// </summary>
	static GameObject obj(string name, GameObject parent)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent.transform, false);
		return g;
	}

	static GameObject text(string name, GameObject parent, string value)
	{
		GameObject g = obj(name, parent);
		g.AddComponent<Text>().text = value;
		return g;
	}

	static GameObject image(string name, GameObject parent)
	{
		GameObject g = obj(name, parent);
		g.AddComponent<Image>();
		return g;
	}

	/// <summary>
	/// The handler is registered now but runs only on click, so a lambda passed in reads its
	/// captured variables at click time.
	/// </summary>
	static GameObject button(string name, GameObject parent, Action click)
	{
		GameObject g = obj(name, parent);
		g.AddComponent<Button>().onClick.AddListener(click);
		return g;
	}

	/// <summary>
	/// Screens start inactive, so none shows until a handler switches it on. Each screen gets a
	/// Back button that turns every slide off through allOff and then shows the menu, in that
	/// order, so the menu is not switched off again.
	/// </summary>
	static GameObject screen(string name, GameObject parent)
	{
		GameObject g = obj(name, parent);
		g.SetActive(false);
		button("Back", g, () => { managers.GetComponent<allOff>().allslidesoff(); managers.GetComponent<allOff>().menu.SetActive(true); });
		return g;
	}

	/// <summary>
	/// When nothing is at path, Resources.Load returns null and the cast passes the null on.
	/// </summary>
	static TextAsset asset(string path)
	{
		return (TextAsset)Resources.Load(path, typeof(TextAsset));
	}

	/// <summary>
	/// slot is called once per element, so each element is a separate object; for example,
	/// slots(31, slot) gives 31 distinct rows, not one row repeated.
	/// </summary>
	static T[] slots<T>(int n, Func<T> slot)
	{
		return Enumerable.Range(0, n).Select(i => slot()).ToArray();
	}

	/// <summary>
	/// The question layout that the four question screens share.
	/// </summary>
	static void layout(dynamic s, GameObject screen)
	{
		// Because s is dynamic, these member names are bound at run time, and a script type
		// lacking one of them throws when Build reaches this line.
		s.manager = managers;
		GameObject title = text("BiletsTitle", screen, "");
		txtObjects.Add(title);
		s.BiletsTitle = title;
		s.paginatorParent = obj("Paginator", screen);
		GameObject ImageOBJ = obj("ImageOBJ", screen);
		image("Image", ImageOBJ);
		s.ImageOBJ = ImageOBJ;
		// Scroll gets obj4Q as its only, and so first, child, which is the child Player.Drag moves
		// when a drag on Scroll ends.
		GameObject obj4Q = obj("obj4Q", obj("Scroll", screen));
		GameObject question = obj("Question", obj4Q);
		question.AddComponent<ContentSizeFitter>();
		s.Qtext = text("Qtext", question, "");
		txtObjects.Add(s.Qtext);
		s.obj4Q = obj4Q;
		// Every question and exam screen is handed the same prefab and background objects, not
		// copies.
		s.otvetItem = otvetItem;
		s.paginatorItem = paginatorItem;
		s.BGWhite = BGWhite;
		s.BG2top = BG2top;
	}

	/// <summary>
	/// A list screen: one item a "text" entry of its asset, the night item in night mode.
	/// </summary>
	static void list(dynamic s, GameObject screen, string parent, string path, GameObject item, GameObject itemNight)
	{
		s.manager = managers;
		s.biletsItem = item;
		s.biletsItemNight = itemNight;
		// The list parent is created under the screen with the name given, e.g. BiletsList for the
		// tickets screen.
		s.biletsParent = obj(parent, screen);
		s.asset = asset(path);
	}

	/// <summary>
	/// An exam screen: the layout, its clock, its question slots and the result slide, final.
	/// </summary>
	static void exam<T>(dynamic s, GameObject screen, GameObject[] final, Func<T> slot)
	{
		layout(s, screen);
		s.TimerText = text("TimerText", screen, "");
		txtObjects.Add(s.TimerText);
		// 31 ticket rows plus two sets of 6 error rows, each row a fresh object from slot.
		s.exambilet = slots(31, slot);
		s.exambilet_error1 = slots(6, slot);
		s.exambilet_error2 = slots(6, slot);
		// The indices follow the order of the examFinal array in Build: the slide, the passed
		// title, the failed title, the counts text, then the timer text.
		s.examenFinal = final[0];
		s.examenFinal_sdano = final[1];
		s.examenFinal_nesdano = final[2];
		s.numsTxt = final[3];
		s.timerTxt = final[4];
	}

	/// <summary>
	/// Gives the screen a hoverManager pointing at the side menu, with a tag naming this screen's
	/// entry.
	/// </summary>
	static void hover(GameObject screen, GameObject side, string rub)
	{
		hoverManager h = screen.AddComponent<hoverManager>();
		h.menu = side;
		h.currentRub = rub;
	}

	/// <summary>
	/// Child 0 is always the Image and the texts follow from index 1. Build relies on this when it
	/// recolours children 1 and 2 of the night item.
	/// </summary>
	static GameObject item(string name, GameObject parent, int texts)
	{
		GameObject g = obj(name, parent);
		g.AddComponent<Button>();
		image("Image", g);
		for (int i = 0; i < texts; i++) text("Text", g, "");
		return g;
	}

	public static GameObject Build()
	{
		// Reset here because layout and exam append to it further down.
		txtObjects = new List<GameObject>();
		GameObject root = new GameObject("Canvas");
		root.SetActive(false);
		managers = obj("Managers", root);
		BGWhite = image("BGWhite", root);
		BG2top = image("BG2top", root);
		BGWhite.SetActive(false);
		BG2top.SetActive(false);

		// The inactive parent keeps the templates hidden and their scripts from running, while
		// each template keeps its own activeSelf true.
		GameObject prefabs = obj("Prefabs", root);
		prefabs.SetActive(false);
		GameObject biletsItem = item("biletsItem", prefabs, 2);
		biletsItem.AddComponent<Image>();
		GameObject biletsItemNight = item("biletsItemNight", prefabs, 2);
		// The night variant gets a black background and white texts on children 1 and 2, its two
		// Text children.
		biletsItemNight.AddComponent<Image>().color = new Color32(0, 0, 0, 255);
		biletsItemNight.transform.GetChild(1).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
		biletsItemNight.transform.GetChild(2).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
		paginatorItem = item("paginatorItem", prefabs, 1);
		otvetItem = item("otvetItem", prefabs, 1);
		otvetItem.AddComponent<Image>();
		tipItem = obj("tipItem", prefabs);
		GameObject showTip = text("ShowTip", tipItem, "ПОДСКАЗКА");
		showTip.AddComponent<Button>();
		text("Hint", tipItem, "");

		allOff a = managers.AddComponent<allOff>();
		managers.AddComponent<biletsmanager>().asset = asset("bilets");
		sectionmanager sm = managers.AddComponent<sectionmanager>();
		// Sections 1 to 20 each get 40 entries: for n = 3 these are "1-3" up to "40-3". ToArray
		// runs the query inside each pass, so each array gets that pass's n even though the lambda
		// captures the loop variable. Indices 0 to 21 must exist in sections when AddComponent
		// returns.
		for (int n = 1; n <= 20; n++) sm.sections[n].bPar = Enumerable.Range(1, 40).Select(t => t + "-" + n).ToArray();
		sm.sections[0].bPar = sm.sections[21].bPar = new string[0];
		managers.AddComponent<examenmanager>();
		managers.AddComponent<ADV>().timerdef = 60;
		NightSkinManager skin = managers.AddComponent<NightSkinManager>();
		managers.AddComponent<NotificationTest>();
		managers.AddComponent<debugging>();
		managers.AddComponent<xmltest>();
		managers.AddComponent<tmp_prov2>();

		GameObject side = obj("SideMenu", root);
		myswipe swipe = side.AddComponent<myswipe>();
		GameObject content = obj("MenuContent", side);
		// Puts the menu content half a screen to the left; for a width of 720, x is -360. The
		// division is on integers, so an odd width of 721 also gives -360.
		content.transform.position = new Vector3(-Screen.width / 2, 0, 0);
		swipe.contentchik = content;
		swipe.hover1 = image("HoverBilets", content);
		swipe.hover2 = image("HoverExam", content);
		swipe.hover3 = image("HoverConfig", content);
		swipe.hover4 = image("HoverAbout", content);
		swipe.hover5 = image("HoverCategor", content);
		swipe.topchik = obj("MenuTop", side);
		swipe.bottomchik = obj("MenuBottom", side);
		swipe.slider = obj("MenuSlider", swipe.topchik);
		swipe.shadow = image("MenuShadow", side);
		// open is declared first so the lambda can refer to it. A local cannot be read in its own
		// initializer, and the lambda reads open only when clicked, after the assignment.
		showSwipe open = null;
		open = button("MenuButton", root, () => open.showLeftMenu()).AddComponent<showSwipe>();
		open.menu = content;

		// menu is made with obj, not screen, so it has no Back button and is the one screen
		// already active when the root is switched on.
		a.menu = obj("menu", root);
		a.type1 = screen("type1", root);
		a.type2 = screen("type2", root);
		a.type1q = screen("type1q", root);
		a.typeCategorQuestions = screen("typeCategorQuestions", root);
		a.examenchoose = screen("examenchoose", root);
		a.examen2 = screen("examen2", root);
		a.type25 = screen("type25", root);
		a.about = screen("about", root);
		a.config = screen("config", root);
		a.sliderFinal = screen("sliderFinal", root);
		a.sliderExamenFinal = screen("sliderExamenFinal", root);
		a.finalCategory = screen("finalCategory", root);

		// The two arrays pair by index: Home opens menu, Bilets opens type1, and so on.
		string[] menuButtons = { "Home", "Bilets", "Categors", "Exam", "Config", "About" };
		GameObject[] menuScreens = { a.menu, a.type1, a.type2, a.examenchoose, a.config, a.about };
		for (int i = 0; i < 6; i++)
		{
			// A fresh variable each pass, so each handler keeps its own screen. A handler reading
			// menuScreens[i] would see i as 6 after the loop and fail.
			GameObject target = menuScreens[i];
			button(menuButtons[i], content, () => { a.allslidesoff(); target.SetActive(true); swipe.closeMenu(); });
		}
		button("CloseMenu", content, swipe.closeMenu);

		showMenu sMenu = a.menu.AddComponent<showMenu>();
		sMenu.BGWhite = BGWhite;
		sMenu.BG2top = BG2top;
		showProzent prozent = a.menu.AddComponent<showProzent>();
		prozent.txtPass = text("PassCount", a.menu, "");
		prozent.imgPass = image("PassPicture", a.menu);

		// Both list screens share the same item prefabs and differ only in parent name and asset.
		list(a.type1.AddComponent<showBilets>(), a.type1, "BiletsList", "bilets", biletsItem, biletsItemNight);
		hover(a.type1, side, "bilets");
		list(a.type2.AddComponent<showCategors>(), a.type2, "CategorsList", "categors", biletsItem, biletsItemNight);
		hover(a.type2, side, "categor");

		// The two question screens share the layout and differ in their final slide: type1q goes
		// to sliderFinal, and typeCategorQuestions goes to finalCategory.
		showQuestions questions = a.type1q.AddComponent<showQuestions>();
		layout(questions, a.type1q);
		questions.tipItem = tipItem;
		questions.sliderFinal = a.sliderFinal;
		showCategorQuestions categorQuestions = a.typeCategorQuestions.AddComponent<showCategorQuestions>();
		layout(categorQuestions, a.typeCategorQuestions);
		categorQuestions.tipItem = tipItem;
		categorQuestions.sliderFinal = a.finalCategory;

		hover(a.examenchoose, side, "exam");
		button("ExamBilet", a.examenchoose, () => { a.allslidesoff(); a.examen2.SetActive(true); });
		button("ExamRandom", a.examenchoose, () => { a.allslidesoff(); a.type25.SetActive(true); });
		// The order here is the one exam reads by index. Both exam screens get this one array, so
		// they share one result slide and its texts.
		GameObject[] examFinal = { a.sliderExamenFinal, text("TitleSdan", a.sliderExamenFinal, "ЭКЗАМЕН СДАН"),
			text("TitleNeSdan", a.sliderExamenFinal, "ЭКЗАМЕН НЕ СДАН"), text("Nums", a.sliderExamenFinal, ""), text("Timer", a.sliderExamenFinal, "") };
		a.sliderExamenFinal.AddComponent<showAdv>().oADV = managers;
		// Each call of the slot lambda gives a new row with its own two-element bPar array.
		exam(a.examen2.AddComponent<examen>(), a.examen2, examFinal, () => new examen.rowData { bPar = new int[2] });
		exam(a.type25.AddComponent<examenrandom>(), a.type25, examFinal, () => new examenrandom.rowData { bPar = new int[2] });

		goAPPs apps = a.about.AddComponent<goAPPs>();
		// The method groups bind to this apps instance, and App1 to App6 take them in order.
		Action[] goApp = { apps.goAPP1, apps.goAPP2, apps.goAPP3, apps.goAPP4, apps.goAPP5, apps.goAPP6 };
		for (int i = 0; i < 6; i++) button("App" + (i + 1), a.about, goApp[i]);
		hover(a.about, side, "about");

		GameObject config = a.config;
		configHard hard = config.AddComponent<configHard>();
		showCurrentSwitch tips = config.AddComponent<showCurrentSwitch>();
		showAutonext autonext = config.AddComponent<showAutonext>();
		showNight night = config.AddComponent<showNight>();
		night.SkinManager = managers;
		NewConfirm confirm = config.AddComponent<NewConfirm>();
		hover(config, side, "config");
		config.AddComponent<skinNight>().SkinManager = managers;
		// button returns the switch button, and the Switch image becomes its child, held by the
		// script as SwitchPic.
		hard.SwitchPic = image("Switch", button("Hard", config, hard.configHardOn));
		tips.SwitchPic = image("Switch", button("Tips", config, tips.showTips));
		autonext.SwitchPic = image("Switch", button("Autonext", config, autonext.showAutoMode));
		night.SwitchPic = image("Switch", button("Night", config, night.showNightMode));
		button("Clear", config, confirm.ShowConfirmBlock);
		confirm.confirmBlock = obj("ConfirmBlock", config);
		confirm.animBlock = obj("AnimBlock", config);
		// Progress is cleared before the confirm block is hidden and the animation block shown.
		button("Yes", confirm.confirmBlock, () => { managers.GetComponent<biletsmanager>().clearAll(); confirm.HideConfirmBlock(); confirm.ShowAnimBlock(); });
		button("No", confirm.confirmBlock, confirm.HideConfirmBlock);
		confirm.animBlock.AddComponent<ResetAnim>().managers = managers;
		text("Text", confirm.animBlock, "ОЧИСТКА ПРОГРЕССА");
		obj("Scrollbar", confirm.animBlock).AddComponent<Scrollbar>();
		// Both blocks are hidden only after their children are built, so the config screen first
		// shows just its switches and Clear.
		confirm.confirmBlock.SetActive(false);
		confirm.animBlock.SetActive(false);

		GameObject final = a.sliderFinal;
		BiletsFinalStats stats = final.AddComponent<BiletsFinalStats>();
		stats.manager = managers;
		stats.titleSdanTxt = text("TitleSdan", final, "БИЛЕТ СДАН");
		stats.titleNeSdanTxt = text("TitleNeSdan", final, "БИЛЕТ НЕ СДАН");
		stats.numsTxt = text("Nums", final, "");
		RestartBilet restart = final.AddComponent<RestartBilet>();
		showNextBilet next = final.AddComponent<showNextBilet>();
		// RestartBilet and showNextBilet are given the same manager, the same final window and the
		// same ticket window by the chained assignments.
		restart.manager = next.manager = managers;
		restart.windowFinal = next.windowFinal = final;
		restart.windowBilet = next.windowBilet = a.type1q;
		final.AddComponent<showAdv>().oADV = managers;
		button("View", final, restart.ViewBiletFunk);
		button("Restart", final, restart.RestartBiletFunk);
		button("Next", final, next.nextBilet);
		button("Rate", final, next.goToRating);

		BiletsFinalStatsCategory categorStats = a.finalCategory.AddComponent<BiletsFinalStatsCategory>();
		categorStats.manager = managers;
		categorStats.titleSdanTxt = text("TitleSdan", a.finalCategory, "КАТЕГОРИЯ СДАНА");
		categorStats.titleNeSdanTxt = text("TitleNeSdan", a.finalCategory, "КАТЕГОРИЯ НЕ СДАНА");
		categorStats.numsTxt = text("Nums", a.finalCategory, "");
		a.finalCategory.AddComponent<showAdv>().oADV = managers;

		// config got its skinNight earlier. These three screens get theirs here, all pointing at
		// managers.
		foreach (GameObject s in new[] { a.menu, a.type1, a.type2 }) s.AddComponent<skinNight>().SkinManager = managers;
		// Filled before the root is switched on, so any script enabled then finds both arrays set.
		skin.bgObjects = new[] { BGWhite, BG2top };
		skin.txtObjects = txtObjects.ToArray();
		// The static fields keep pointing into this scene until the next Build.
		root.SetActive(true);
		return root;
	}
}
