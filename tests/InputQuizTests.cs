/*
 * Plays InputQuizType through Play in each learning mode. Practice keeps a streak score and a
 * stored highscore. Test counts the questions and ends with the number correct. Fix mistakes
 * replays the questions missed in an earlier test run. Answers are typed and checked, and results
 * are read from the printed answer panel and counters.
 */
using Xunit;

public class InputQuizTests
{
    private const string Questions = "France;Paris\nNorway;Oslo\nGermany;Berlin\n";

    [Fact]
    public void PracticeCountsAStreakAndStoresTheHighscore()
    {
        using Play play = new Play("Capitals/Capitals.questions", "France;Paris\n");
        play.Open("Capitals", "InputQuizType", "PracticeLearningMode");
        Assert.Contains("image AnswerPanel (0, 0) green\ncorrect\nYour answer: Paris\nCorrect answer: paris\n[Continue]\nScore: 1\nHighscore: 1\n", play.Do("type Paris", "click Check"));
        // No .ini file is given and "pARIS" is still accepted, so answers here are compared
        // without regard to case.
        Assert.Contains("Score: 2\nHighscore: 2\n", play.Do("click Continue", "type pARIS", "click Check"));
        // A wrong answer resets the score to 0 and keeps the highscore at 2.
        Assert.Contains("wrong\nYour answer: Rome\nCorrect answer: Paris\n[Continue]\nScore: 0\nHighscore: 2\n", play.Do("click Continue", "type Rome", "click Check"));
    }

    [Fact]
    public void HighscoreIsKeptAfterARestart()
    {
        using Play play = new Play("Capitals/Capitals.questions", "France;Paris\n");
        play.Open("Capitals", "InputQuizType", "PracticeLearningMode");
        play.Do("type Paris", "click Check");
        // Restart keeps the same prefs folder, so the stored highscore of 1 is read back.
        play.Restart();
        Assert.Contains("Score: 0\nHighscore: 1\n", play.Open("Capitals", "InputQuizType", "PracticeLearningMode"));
    }

    [Fact]
    public void TestEndsWithTheCount()
    {
        using Play play = new Play("Capitals/Capitals.questions", Questions);
        // Test mode shows the question number and the total in place of a score.
        Assert.Contains("France\ninput: \n[Check]\n[Skip]\nQuestion: 1\nTotal questions: 3\n", play.Open("Capitals", "InputQuizType", "TestLearningMode"));
        Assert.Contains("correct", play.Do("type paris", "click Check"));
        Assert.Contains("Norway\ninput: \n[Check]\n[Skip]\nQuestion: 2\n", play.Do("click Continue"));
        Assert.Contains("wrong", play.Do("type Bergen", "click Check"));
        play.Do("click Continue", "type Berlin", "click Check");
        // paris and Berlin were right and Bergen wrong, giving 2 out of 3.
        Assert.Equal("== QuizCompletedView\nTest Finished\nYou got 2 out of 3 correct.\n[Quizzes]\n[Back]\n", play.Do("click Continue"));
    }

    [Fact]
    public void FixMistakesReplaysTheMistakesOfAnEarlierRun()
    {
        using Play play = new Play("Capitals/Capitals.questions", Questions);
        play.Open("Capitals", "InputQuizType", "TestLearningMode");
        // Lyon and Bonn are wrong and Oslo is right, which leaves France and Germany as mistakes.
        play.Do("type Lyon", "click Check", "click Continue", "type Oslo", "click Check", "click Continue", "type Bonn", "click Check", "click Continue");
        play.Restart();
        Assert.Contains("France\ninput: \n[Check]\n[Skip]\nMistakes fixed: 0\nMistakes left: 2\n", play.Open("Capitals", "InputQuizType", "FixMistakesLearningMode"));
        Assert.Contains("correct", play.Do("type Paris", "click Check"));
        // Norway was answered right in the earlier run, so it is passed over.
        Assert.Contains("Germany\n", play.Do("click Continue"));
        Assert.Contains("Mistakes fixed: 2\nMistakes left: 0\n", play.Do("type Berlin", "click Check"));
        Assert.Equal("== QuizCompletedView\nYou fixed all your mistakes!\nYou fixed 2 mistakes.\n[Quizzes]\n[Back]\n", play.Do("click Continue"));
    }

    [Fact]
    public void SkipAndCaseSensitiveAnswers()
    {
        using Play play = new Play(
            "Capitals/Capitals.ini", "caseSensitive;true\ninverted;false\ncopyFrom;\ntags;\n",
            "Capitals/Capitals.questions", "France;Paris\n");
        play.Open("Capitals", "InputQuizType", "PracticeLearningMode");
        // Skip marks the answer gray as skipped, shows the typed text and gives no point.
        Assert.Contains("image AnswerPanel (0, 0) gray\nskipped\nYour answer: paris\nCorrect answer: Paris\n[Continue]\nScore: 0\n", play.Do("type paris", "click Skip"));
        // With caseSensitive true in the .ini, "paris" no longer matches "Paris".
        Assert.Contains("wrong", play.Do("click Continue", "type paris", "click Check"));
        Assert.Contains("correct", play.Do("click Continue", "type Paris", "click Check"));
    }
}
