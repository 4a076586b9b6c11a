/*
 * Tests three quiz types by driving a Play over one questions file, written as "question;answer"
 * lines, and checking the screen text it returns. Each test opens a quiz and a quiz type by name,
 * and sometimes a learning mode. It then sends clicks and compares the rendered view, score or
 * card position.
 */
using System.Text.RegularExpressions;
using Xunit;

public class QuizTypeTests
{
    [Fact]
    public void TrueOrFalseJudgesAnswers()
    {
        using Play play = new Play("Capitals/Capitals.questions", "France;Paris\nNorway;Oslo\n");
        play.Open("Capitals", "TrueOrFalseQuizType", "PracticeLearningMode");
        for (int round = 1; round <= 4; round++)
        {
            Match statement = Regex.Match(play.Question, "The answer to: (.*) is (.*)");
            // The statement is true when both sides belong to France or neither does, so "France
            // is Oslo" gives true == false, which is false, and the test clicks False.
            bool isTrue = (statement.Groups[1].Value == "France") == (statement.Groups[2].Value == "Paris");
            Assert.Contains("correct\n", play.Do("click " + isTrue));
            Assert.Contains("Score: " + round + "\n", play.screen);
            play.Do("click Continue");
        }
        // The click here is the opposite of the truth: a mismatched pair gets True and a matching
        // pair gets False, so this answer is wrong and the score drops to 0 while the highscore
        // keeps the 4 earned above.
        bool wrong = Regex.IsMatch(play.Question, "France is Oslo|Norway is Paris");
        Assert.Contains("wrong\n", play.Do("click " + wrong));
        Assert.Contains("Score: 0\nHighscore: 4\n", play.screen);
    }

    [Fact]
    public void FlashcardsPageAndFlip()
    {
        using Play play = new Play("Capitals/Capitals.questions", "France;Paris\nNorway;Oslo\nGermany;Berlin\n");
        Assert.Equal("== FlashcardQuizTypeView\nFrance\n1 / 3\n[Previous]\n[Next]\n[Flip]\n[Back]\n", play.Open("Capitals", "FlashcardQuizType"));
        Assert.StartsWith("== FlashcardQuizTypeView\nParis\n1 / 3\n", play.Do("click Flip"));
        Assert.StartsWith("== FlashcardQuizTypeView\nFrance\n1 / 3\n", play.Do("click Flip"));
        Assert.StartsWith("== FlashcardQuizTypeView\nNorway\n2 / 3\n", play.Do("click Next"));
        // From card 2, the first Next reaches card 3 and the second leaves it there, so Next does
        // not wrap past the last card.
        Assert.StartsWith("== FlashcardQuizTypeView\nGermany\n3 / 3\n", play.Do("click Next", "click Next"));
        Assert.StartsWith("== FlashcardQuizTypeView\nNorway\n2 / 3\n", play.Do("click Previous"));
        // Previous likewise stops at card 1 instead of wrapping to card 3.
        Assert.StartsWith("== FlashcardQuizTypeView\nFrance\n1 / 3\n", play.Do("click Previous", "click Previous"));
    }

    [Fact]
    public void AnswerListShowsEveryQuestion()
    {
        using Play play = new Play("Capitals/Capitals.questions", "France|FR;Paris|Lutetia\nNorway;Oslo\n");
        // Only the first of the "|"-separated alternatives shows for each side: France and Paris,
        // not FR or Lutetia.
        Assert.Equal("== AnswerListQuizTypeView\nscroll speed 25\nFrance\nParis\nNorway\nOslo\n[Back]\n", play.Open("Capitals", "AnswerListQuizType"));
    }
}
