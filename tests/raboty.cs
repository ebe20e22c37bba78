/*
 * Exercises each user-facing feature through the inherited helpers: the start screen, the ticket
 * list, answering and its stored keys, ticket results and the actions after them, topics, both
 * exam kinds, settings, progress reset, the side menu, ads, reminders, outside links and debug
 * keys. Tests read state from PlayerPrefs keys and from the log text, which gathers ad calls,
 * opened addresses and debug output. In the keys seen here, saveotvet_B_Q holds the chosen
 * answer's number, correctotvet_B_Q holds 2 for right and 3 for wrong, and prozentBilet_B counts a
 * ticket's right answers.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of shared/JOBS.md, in its order.
/// </summary>
public class raboty : igra
{
	/// <summary>
	/// Screen objects that must all be inactive right after start, when only the menu is shown.
	/// </summary>
	static readonly string[] ekrany = { "type1", "type2", "type25", "type1q", "typeCategorQuestions", "examenchoose", "examen2", "about", "config", "sliderFinal", "sliderExamenFinal", "finalCategory" };

	[Fact]
	public void startIMenu()
	{
		PlayerPrefs.SetInt("config_shownight", 1);
		start();
		Assert.True(on("menu"));
		// Passing on as the predicate makes the assert fail if any listed screen is active.
		Assert.DoesNotContain(ekrany, on);
		Assert.False(on("BGWhite"));
		Assert.Equal("0", text("PassCount"));
		Assert.Equal("prozent_main/0", sprite(find("PassPicture")));
		// Night mode was stored as 1 before start, so the inactive background image is already
		// black.
		Assert.Equal(new Color32(0, 0, 0, 255), find("BGWhite", false).GetComponent<Image>().color);
		Assert.Contains("Appodeal initialize YOUR_APPODEAL_APP_KEY 7", log.ToString());
		Assert.Contains("Appodeal show 8", log.ToString());
		// Answer texts are logged in Да and Нет pairs, each list closed by four dashes. Carriage
		// returns are stripped so the match works with either line ending.
		Assert.Contains("Да\nНет\n----\nДа\nНет\n----", log.ToString().Replace("\r", ""));
	}

	[Fact]
	public void spisokBiletov()
	{
		// Ticket 3 has 14 right: 14 of 20 is 70 %, and the icon is chosen by the count,
		// prozent/14. Each list item's children are the icon, the title and the percentage, in
		// that order.
		resheno(3, 14);
		start();
		click("Bilets");
		Transform[] items = find("BiletsList").transform.Cast<Transform>().ToArray();
		Assert.Equal(40, items.Length);
		Transform tretiy = items[2];
		Assert.Equal("Билет 3", tretiy.GetChild(1).GetComponent<Text>().text);
		Assert.Equal("prozent/14", sprite(tretiy.GetChild(0).gameObject));
		Assert.Equal("70 %", tretiy.GetChild(2).GetComponent<Text>().text);
	}

	[Fact]
	public void otvetNaBilet()
	{
		start();
		click("Bilets");
		click("Билет 1");
		Assert.Equal("БИЛЕТ 1. ВОПРОС 1.", title());
		Assert.Equal("1.1", text("Qtext"));
		Assert.Equal("bilet1imgs/1", sprite(find("ImageOBJ").transform.GetChild(0).gameObject));
		Assert.Equal(new[] { "Да", "Нет" }, otvety());
		Assert.Equal(20, find("Paginator").transform.childCount);
		Assert.True(on("ShowTip"));
		// A wrong first answer marks both answers, turns cell 1 pagiBlueRed and stores 2, the
		// chosen answer's number, in saveotvet_1_1.
		click("Нет");
		Assert.Equal(new[] { "Да <color=#55c39e>(правильный ответ)</color>", "Нет <color=#c57e57>(ваш ответ)</color>" }, otvety());
		Assert.Equal("Pagi/pagiBlueRed", pagi(1));
		Assert.Equal(2, PlayerPrefs.GetInt("saveotvet_1_1"));
		// The right answer clicked next turns the cell pagiBlueGreen and raises prozentBilet_1 to
		// 1. Clicking it again leaves 1, so a repeat is not counted twice.
		click("Да <color=#55c39e>(правильный ответ)</color>");
		Assert.Equal("Pagi/pagiBlueGreen", pagi(1));
		Assert.Equal(2, PlayerPrefs.GetInt("correctotvet_1_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("prozentBilet_1"));
		click("Да <color=#55c39e>(правильный ответ)</color>");
		Assert.Equal(1, PlayerPrefs.GetInt("prozentBilet_1"));
		// Leaving question 1 turns its cell pagiGreen. The keys answer the open question and can
		// change an earlier answer: w stores 3, q stores 2 and lifts the count to 2, and w again
		// lowers it to 1.
		click("3");
		Assert.Equal("БИЛЕТ 1. ВОПРОС 3.", title());
		Assert.False(on("ImageOBJ"));
		Assert.Equal("Pagi/pagiGreen", pagi(1));
		key("w");
		Assert.Equal(3, PlayerPrefs.GetInt("correctotvet_1_3"));
		key("q");
		Assert.Equal(2, PlayerPrefs.GetInt("correctotvet_1_3"));
		Assert.Equal(2, PlayerPrefs.GetInt("prozentBilet_1"));
		key("w");
		Assert.Equal(1, PlayerPrefs.GetInt("prozentBilet_1"));
		// Answering question 20 ends the ticket and replaces the question screen with the result.
		click("20");
		click("Нет");
		Assert.True(on("sliderFinal"));
		Assert.False(on("type1q"));
	}

	[Fact]
	public void itogBileta()
	{
		start();
		click("Config");
		click("Autonext");
		click("Bilets");
		click("Билет 5");
		// With Autonext on, each click moves ahead. Да on odd questions and Нет on even ones
		// scores 20 of 20 for ticket 5.
		for (int q = 1; q <= 20; q++) click(q % 2 == 1 ? "Да" : "Нет");
		Assert.True(on("TitleSdan"));
		Assert.False(on("TitleNeSdan"));
		Assert.Equal("20 ИЗ 20", text("Nums"));
	}

	[Fact]
	public void posleBileta()
	{
		// From a solved ticket's result, View reopens question 1 with the right answer marked,
		// Next opens ticket 4, and Rate opens an address that shows up in the log.
		resheno(3, 20);
		start();
		click("Bilets");
		click("Билет 3");
		click("View");
		Assert.Equal("БИЛЕТ 3. ВОПРОС 1.", title());
		Assert.Equal("Да <color=#55c39e>(правильный ответ)</color>", otvety()[0]);
		click("Back");
		click("Bilets");
		click("Билет 3");
		click("Next");
		Assert.Equal("БИЛЕТ 4. ВОПРОС 1.", title());
		click("Back");
		click("Bilets");
		click("Билет 3");
		click("Rate");
		Assert.Contains("OpenURL: market://details?id=com.xxx.xxx", log.ToString());
		// Restart reopens question 1 unanswered and zeroes every saveotvet_3_Q and
		// correctotvet_3_Q key.
		click("Restart");
		Assert.Equal("БИЛЕТ 3. ВОПРОС 1.", title());
		Assert.Equal(new[] { "Да", "Нет" }, otvety());
		for (int q = 1; q <= 20; q++)
		{
			Assert.Equal(0, PlayerPrefs.GetInt("saveotvet_3_" + q));
			Assert.Equal(0, PlayerPrefs.GetInt("correctotvet_3_" + q));
		}
	}

	[Fact]
	public void temy()
	{
		start();
		click("Categors");
		// The topic list has 20 entries. A topic opens at its own question number in ticket 1 and
		// has one paginator cell for each of the 40 tickets.
		Assert.Equal(20, find("CategorsList").transform.childCount);
		click("Тема 3");
		Assert.Equal("КАТЕГОРИЯ 3. БИЛЕТ 1. ВОПРОС 3.", title());
		Assert.Equal(40, find("Paginator").transform.childCount);
		click("Да");
		Assert.Equal(2, PlayerPrefs.GetInt("correctotvet_1_3"));
		Assert.Equal(1, PlayerPrefs.GetInt("saveotvet_1_3"));
		click("Да <color=#55c39e>(правильный ответ)</color>");
		Assert.Equal(1, PlayerPrefs.GetInt("prozentBilet_1"));
		// The last cell is ticket 40. A wrong answer there stores 3 and opens the topic result, 1
		// of 40 right, not passed.
		click("40");
		Assert.Equal("КАТЕГОРИЯ 3. БИЛЕТ 40. ВОПРОС 3.", title());
		click("Нет");
		Assert.Equal(3, PlayerPrefs.GetInt("correctotvet_40_3"));
		Assert.True(on("finalCategory"));
		Assert.Equal("1 ИЗ 40", text("Nums"));
		Assert.True(on("TitleNeSdan"));
	}

	[Fact]
	public void ekzamenPoBiletu()
	{
		start();
		click("Exam");
		click("ExamBilet");
		// Keeps the ticket part of the title, so the loop can check that this exam asks that
		// ticket's questions 1 to 20 in order. wait(61) runs the timer past one minute, and the
		// result keeps that time.
		string bilet = title().Split(". ВОПРОС ")[0];
		wait(61);
		Assert.StartsWith("1 : ", text("TimerText"));
		for (int q = 1; q <= 20; q++)
		{
			Assert.Equal(bilet + ". ВОПРОС " + q + ".", title());
			key("q");
		}
		Assert.True(on("TitleSdan"));
		Assert.Equal("20 ИЗ 20", text("Nums"));
		Assert.StartsWith("1 : ", text("Timer"));
	}

	[Fact]
	public void ekzamenSluchainyi()
	{
		start();
		click("Exam");
		click("ExamRandom");
		string[] voprosy = new string[20];
		for (int q = 0; q < 20; q++)
		{
			voprosy[q] = title();
			key("q");
		}
		Assert.True(voprosy.Distinct().Count() > 1);
		Assert.True(on("TitleSdan"));
		Assert.Equal("20 ИЗ 20", text("Nums"));
	}

	[Fact]
	public void nastroiki()
	{
		// Buttons and keys are paired by index. Each switch shows main/off, then main/on after one
		// click, and stores 1.
		string[] knopki = { "Hard", "Tips", "Autonext", "Night" };
		string[] klyuchi = { "config_hard", "config_showtips", "config_showautonext", "config_shownight" };
		start();
		click("Config");
		for (int i = 0; i < 4; i++)
		{
			GameObject pic = find(knopki[i]).transform.GetChild(0).gameObject;
			Assert.Equal("main/off", sprite(pic));
			click(knopki[i]);
			Assert.Equal("main/on", sprite(pic));
			Assert.Equal(1, PlayerPrefs.GetInt(klyuchi[i]));
		}
		// With Night on, the background turns black and titles turn white. A second click on Hard
		// turns it off and stores 0.
		Assert.Equal(new Color32(0, 0, 0, 255), find("BGWhite", false).GetComponent<Image>().color);
		Assert.Equal(new Color32(255, 255, 255, 255), find("BiletsTitle", false).GetComponent<Text>().color);
		click("Hard");
		Assert.Equal("main/off", sprite(find("Hard").transform.GetChild(0).gameObject));
		Assert.Equal(0, PlayerPrefs.GetInt("config_hard"));
		// Night mode swaps the list item for biletsItemNight and its icons for prozentnight.
		// Answer items become black with white text and a night icon.
		click("Bilets");
		Transform item = find("BiletsList").transform.GetChild(0);
		Assert.Equal("biletsItemNight(Clone)", item.gameObject.name);
		Assert.Equal("prozentnight/0", sprite(item.GetChild(0).gameObject));
		click("Билет 1");
		GameObject otvet = find("otvetItem(Clone)");
		Assert.Equal(new Color32(0, 0, 0, 255), otvet.GetComponent<Image>().color);
		Assert.Equal(new Color32(255, 255, 255, 255), otvet.transform.GetChild(1).GetComponent<Text>().color);
		Assert.Equal("Graphics/li-night", sprite(otvet.transform.GetChild(0).gameObject));
		Assert.Equal(new Color32(255, 255, 255, 255), find("Qtext").GetComponent<Text>().color);
	}

	[Fact]
	public void sbrosProgressa()
	{
		resheno(3, 20);
		PlayerPrefs.SetInt("prozentBilet_3", 20);
		start();
		click("Config");
		// Clear asks for confirmation first. No keeps the stored answers, while Yes zeroes the
		// answers and the ticket counts.
		click("Clear");
		Assert.True(on("ConfirmBlock"));
		click("No");
		Assert.False(on("ConfirmBlock"));
		Assert.Equal(2, PlayerPrefs.GetInt("correctotvet_3_1"));
		click("Clear");
		click("Yes");
		Assert.False(on("ConfirmBlock"));
		Assert.Equal(0, PlayerPrefs.GetInt("correctotvet_3_1"));
		Assert.Equal(0, PlayerPrefs.GetInt("saveotvet_3_2"));
		Assert.Equal(0, PlayerPrefs.GetInt("prozentBilet_3"));
		// One wait later the config screen is still shown, with its scrollbar size between 0.5 and
		// 0.7. After another wait the menu returns with the pass count at 0.
		wait(1);
		Assert.InRange(find("Scrollbar").GetComponent<Scrollbar>().size, 0.5f, 0.7f);
		Assert.True(on("config"));
		wait(1);
		Assert.False(on("config"));
		Assert.True(on("menu"));
		Assert.Equal("0", text("PassCount"));
	}

	[Fact]
	public void bokovoeMenu()
	{
		start();
		// The menu counts as open when its content's x is 0 or more and as closed at -Screen.width
		// / 2 or less. The shadow alpha is 200 when open and 0 when closed.
		Transform content = find("MenuContent").transform;
		click("MenuButton");
		wait(1);
		Assert.True(content.position.x >= 0);
		Assert.Equal(200, find("MenuShadow").GetComponent<Image>().color.a);
		Assert.Equal("MenuBottom", find("MenuSlider").transform.parent.gameObject.name);
		click("CloseMenu");
		wait(1);
		Assert.True(content.position.x <= -Screen.width / 2);
		Assert.Equal(0, find("MenuShadow").GetComponent<Image>().color.a);
		// Dragging SideMenu 300 to the right opens the menu, and dragging it 300 to the left
		// closes it.
		Assert.True(Player.Drag("SideMenu", 300));
		wait(1);
		Assert.True(content.position.x >= 0);
		Assert.True(Player.Drag("SideMenu", -300));
		wait(1);
		Assert.True(content.position.x <= -Screen.width / 2);
		// Only the last chosen menu item keeps its hover object shown.
		click("Config");
		Assert.True(on("HoverConfig"));
		click("Bilets");
		Assert.True(on("HoverBilets"));
		Assert.False(on("HoverConfig"));
	}

	[Fact]
	public void reklama()
	{
		resheno(3, 20);
		start();
		click("Bilets");
		click("Билет 3");
		click("Exam");
		click("ExamBilet");
		otvechat("qqqqqqqqqqqqqqqqqqqq");
		Assert.True(on("sliderExamenFinal"));
		// Splitting on the ad show text gives one more part than there are matches. So 2 means one
		// call after the first exam, and 3 means a second call after wait(60) and another exam.
		Assert.Equal(2, log.ToString().Split("Appodeal show 3").Length);
		wait(60);
		click("Exam");
		click("ExamBilet");
		otvechat("qqqqqqqqqqqqqqqqqqqq");
		Assert.Equal(3, log.ToString().Split("Appodeal show 3").Length);
	}

	[Fact]
	public void napominanie()
	{
		start();
		// No reminder is pending while the app runs. Quitting leaves one of three reminder texts
		// at pending[1], and the next start clears them.
		Assert.Empty(LocalNotification.pending);
		Player.Quit();
		Assert.Contains(LocalNotification.pending[1], new[] { "ПДД: Вы давно не решали билеты ПДД. Зайдите в приложение", "ПДД: Повторение мать учения! Пора решать билеты ПДД.", "ПДД: Знание ПДД залог безопасности! Освежите свои знания." });
		start();
		Assert.Empty(LocalNotification.pending);
	}

	[Fact]
	public void ssylki()
	{
		start();
		click("About");
		for (int i = 1; i <= 6; i++) click("App" + i);
		// Skipping the text before the first OpenURL prefix leaves one part per opened address.
		// Six distinct parts therefore mean each App button opens a different address.
		Assert.Equal(6, log.ToString().Split("OpenURL: ").Skip(1).Distinct().Count());
		Assert.Contains("OpenURL: https://vk.com/calvaza", log.ToString());
	}

	[Fact]
	public void otladka()
	{
		PlayerPrefs.SetInt("prozentBilet_1", 7);
		start();
		// Key d logs stored values as name: value lines, and key j sets the Managers rect size to
		// 100 by 100.
		key("d");
		Assert.Contains("prozentBilet_1: 7", log.ToString());
		key("j");
		Assert.Equal(new Vector2(100, 100), ((RectTransform)find("Managers").transform).sizeDelta);
	}
}
