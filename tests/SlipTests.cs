/*
 * Tests how mistakes are recorded per quiz, kept across a restart and cleared in
 * FixMistakesLearningMode by several quiz types. WithMistakes plays Capitals in test mode,
 * answering every question wrongly, and returns to the quiz list. Each test then opens a quiz, a
 * quiz type and the fix mode from there.
 */
using System.Text.RegularExpressions;
using Xunit;

public class SlipTests
{
    private const string Questions = "France;Paris\nNorway;Oslo\n";

    /// <summary>
    /// The arguments alternate file path and content for the Play constructor, and the first pair
    /// must be Capitals because that quiz is opened by name.
    /// </summary>
    private static Play WithMistakes(params string[] quizzes)
    {
        Play play = new Play(quizzes);
        play.Open("Capitals", "InputQuizType", "TestLearningMode");
        while (!play.screen.StartsWith("== QuizCompletedView"))
        {
            // "Lyon" matches no answer in these files, so each round records one mistake until the
            // completed view appears.
            play.Do("type Lyon", "click Check", "click Continue");
        }
        // Returns to the quiz list so that callers can start by clicking a quiz name.
        play.Do("click Quizzes");
        return play;
    }

    [Fact]
    public void EachQuizKeepsItsOwnMistakes()
    {
        using Play play = WithMistakes("Capitals/Capitals.questions", Questions, "Animals/Animals.questions", "chat;cat\n");
        // Animals was never played, so it has no mistakes of its own and its fix mode reports 0
        // fixed.
        Assert.Equal("== QuizCompletedView\nYou fixed all your mistakes!\nYou fixed 0 mistakes.\n[Quizzes]\n[Back]\n",
            play.Do("click Animals", "click InputQuizType", "click FixMistakesLearningMode"));
    }

    [Fact]
    public void AFixedMistakeStaysFixedAfterARestart()
    {
        using Play play = WithMistakes("Capitals/Capitals.questions", Questions);
        play.Do("click Capitals", "click InputQuizType", "click FixMistakesLearningMode", "type Paris", "click Check");
        play.Restart();
        // After the restart only Norway is left, which shows the France mistake fixed with "Paris"
        // stayed removed, while the fixed count starts again at 0.
        Assert.Contains("Norway\ninput: \n[Check]\n[Skip]\nMistakes fixed: 0\nMistakes left: 1\n", play.Open("Capitals", "InputQuizType", "FixMistakesLearningMode"));
    }

    [Fact]
    public void TrueOrFalseRemovesAFixedMistake()
    {
        using Play play = WithMistakes("Capitals/Capitals.questions", "France;Paris\n");
        // With one question, the only statement shown is France is Paris, so True is correct and
        // the single mistake is cleared.
        play.Do("click Capitals", "click TrueOrFalseQuizType", "click FixMistakesLearningMode", "click True", "click Continue");
        Assert.StartsWith("== QuizCompletedView\nYou fixed all your mistakes!\n", play.screen);
    }

    [Fact]
    public void CatchTheAnswerRemovesAFixedMistake()
    {
        using Play play = WithMistakes("Capitals/Capitals.questions", "France;Paris\n");
        play.Do("click Capitals", "click CatchTheAnswerQuizType", "click FixMistakesLearningMode");
        Assert.StartsWith("== QuizCompletedView\nYou fixed all your mistakes!\n", play.Catch(text => true));
    }

    [Fact]
    public void TrueOrFalseJudgesTheAnswerItShows()
    {
        using Play play = new Play("Capitals/Capitals.questions", "France;Paris\nLutetia;Paris\nParis|Lutèce;Paris\n");
        play.Open("Capitals", "TrueOrFalseQuizType", "PracticeLearningMode");
        for (int round = 1; round <= 10; round++)
        {
            Assert.Contains("correct\n", play.Do("click True"));
            play.Do("click Continue");
        }
    }
}
