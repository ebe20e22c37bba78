/*
 * Checks the rules that the app's answers and results follow, driving its screens through the
 * inherited helpers: pass and fail decisions in both exam kinds, when a ticket counts as passed,
 * Hard mode, hints and automatic advance, wrapping after the last ticket, and topic results. Each
 * test either stores progress in PlayerPrefs first or simply calls start. It then clicks, presses
 * keys or steps frames and asserts on visible objects, texts and stored keys. In the strings
 * passed to otvechat, q gives the right answer and w a wrong one, as the asserted scores show.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: the exam decisions in both exams, passing a ticket, the
/// question view's settings, the ticket and topic results.
/// </summary>
public class pravila : igra
{
	/// <summary>
	/// Starts the exam kind named by the Theory data, ExamBilet or ExamRandom, from the exam
	/// chooser.
	/// </summary>
	void ekzamen(string exam)
	{
		start();
		click("Exam");
		click(exam);
	}

	[Theory, InlineData("ExamBilet"), InlineData("ExamRandom")]
	public void odnaOshibkaDobavlyaetTemu(string exam)
	{
		ekzamen(exam);
		// Keeps the topic part of the first question's title. That question is then missed, and
		// the paginator grows from 20 to 25 cells.
		string tema = ". ВОПРОС " + title().Split(". ВОПРОС ")[1];
		otvechat("wqqqqqqqqqqqqqqqqqqq");
		Assert.Equal(25, find("Paginator").transform.childCount);
		// Each of the five added questions must share the missed question's topic. Answering them
		// all right still passes, at 24 of 25.
		for (int q = 21; q <= 25; q++)
		{
			Assert.EndsWith(tema, title());
			key("q");
		}
		Assert.True(on("TitleSdan"));
		Assert.Equal("24 ИЗ 25", text("Nums"));
	}

	[Theory, InlineData("ExamBilet"), InlineData("ExamRandom")]
	public void oshibkaPosle20(string exam)
	{
		ekzamen(exam);
		// The second w falls among the added questions, and that second mistake fails the exam at
		// 23 of 25.
		otvechat("wqqqqqqqqqqqqqqqqqqqwqqqq");
		Assert.True(on("TitleNeSdan"));
		Assert.False(on("TitleSdan"));
		Assert.Equal("23 ИЗ 25", text("Nums"));
	}

	[Theory, InlineData("ExamBilet"), InlineData("ExamRandom")]
	public void triOshibki(string exam)
	{
		ekzamen(exam);
		// Three misses at once add no questions, so the q loop runs to the result and the score
		// stays 17 of 20.
		otvechat("www");
		while (!on("sliderExamenFinal")) key("q");
		Assert.True(on("TitleNeSdan"));
		Assert.Equal("17 ИЗ 20", text("Nums"));
	}

	[Theory, InlineData("ExamBilet"), InlineData("ExamRandom")]
	public void limit20Minut(string exam)
	{
		ekzamen(exam);
		// Steps 0.1 s frames without answering, and the 13000-frame cap keeps the loop finite.
		// Twenty minutes is 1200 s, or 12000 frames, and the range allows 50 frames either way.
		// The last timer text read before the result is 19 : 59, and the result shows 20 : 0 and 0
		// of 20.
		int frames = 0;
		string clock = "";
		while (!on("sliderExamenFinal") && frames < 13000)
		{
			clock = text("TimerText");
			Player.Frame(0.1f);
			frames++;
		}
		Assert.InRange(frames, 11950, 12050);
		Assert.Equal("19 : 59", clock);
		Assert.Equal("20 : 0", text("Timer"));
		Assert.True(on("TitleNeSdan"));
		Assert.Equal("0 ИЗ 20", text("Nums"));
	}

	[Fact]
	public void biletSdanTolkoVes()
	{
		// Tickets 1 to 7 are stored fully solved and ticket 8 with 19. The pass count is 7 and
		// ticket 8 reads not passed at 19 of 20, so a ticket passes only with all 20 right.
		for (int b = 1; b <= 7; b++) resheno(b, 20);
		resheno(8, 19);
		start();
		Assert.Equal("7", text("PassCount"));
		Assert.Equal("prozent_main/2", sprite(find("PassPicture")));
		click("Bilets");
		click("Билет 8");
		Assert.True(on("TitleNeSdan"));
		Assert.False(on("TitleSdan"));
		Assert.Equal("19 ИЗ 20", text("Nums"));
	}

	[Theory, InlineData("Bilets", "Билет 3", "correctotvet_3_1"), InlineData("Categors", "Тема 1", "correctotvet_1_1")]
	public void zhestkiiRezhim(string spisok, string punkt, string klyuch)
	{
		start();
		click(spisok);
		click(punkt);
		// Without Hard, the right answer clicked after a wrong one stores 2. With Hard on,
		// clicking the wrong answer on that same question leaves the 2 in place.
		click("Нет");
		click("Да <color=#55c39e>(правильный ответ)</color>");
		Assert.Equal(2, PlayerPrefs.GetInt(klyuch));
		click("Config");
		click("Hard");
		click(spisok);
		click(punkt);
		click("Нет");
		Assert.Equal(2, PlayerPrefs.GetInt(klyuch));
	}

	[Fact]
	public void avtoperehodIPodskazki()
	{
		start();
		click("Bilets");
		click("Билет 3");
		// With Tips off, the hint stays hidden until the hint button is pressed. With Tips on it
		// shows at once and ShowTip is hidden, and with Autonext a single answer moves to question
		// 2.
		click("Да");
		Assert.Equal("БИЛЕТ 3. ВОПРОС 1.", title());
		Assert.False(on("Hint"));
		click("ПОДСКАЗКА");
		Assert.Equal("3.1", text("Hint"));
		click("Config");
		click("Autonext");
		click("Tips");
		click("Bilets");
		click("Билет 3");
		Assert.Equal("3.1", text("Hint"));
		Assert.False(on("ShowTip"));
		click("Нет");
		Assert.Equal("БИЛЕТ 3. ВОПРОС 2.", title());
	}

	[Fact]
	public void sleduyushiiPosle40()
	{
		resheno(40, 20);
		start();
		click("Bilets");
		click("Билет 40");
		// Next on ticket 40 wraps to ticket 1.
		click("Next");
		Assert.Equal("БИЛЕТ 1. ВОПРОС 1.", title());
	}

	[Fact]
	public void itogTemySchitaetSvoi()
	{
		resheno(1, 20);
		// Question 3 of tickets 2 to 40 is stored as right, except ticket 5, which is stored as
		// wrong. With ticket 1 solved, topic 3 opens straight to its result, 39 of 40, not passed,
		// while topic 2 still opens at a question.
		for (int b = 2; b <= 40; b++) PlayerPrefs.SetInt("correctotvet_" + b + "_3", b == 5 ? 3 : 2);
		start();
		click("Bilets");
		click("Билет 1");
		Assert.True(on("sliderFinal"));
		click("Categors");
		click("Тема 2");
		Assert.Equal("КАТЕГОРИЯ 2. БИЛЕТ 1. ВОПРОС 2.", title());
		click("Categors");
		click("Тема 3");
		Assert.True(on("finalCategory"));
		Assert.Equal("39 ИЗ 40", text("Nums"));
		Assert.True(on("TitleNeSdan"));
	}
}
