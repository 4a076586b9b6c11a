/*
 * Checks the catch-the-answer quiz type through Play. CatchRight and CatchWrong look up the
 * capital for the printed question. They let Play.Catch steer the player towards that answer, or
 * only towards other answers. The tests then read the border colour, score, question or completed
 * view from the screen, and one test inspects the live quiz type and view objects.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class CatchTests
{
    /// <summary>
    /// Keyed by the question text, which Play.Question takes from the second line of the screen.
    /// </summary>
    private static readonly Dictionary<string, string> answers = new Dictionary<string, string> { { "France", "Paris" }, { "Norway", "Oslo" } };

    private static string CatchRight(Play play)
    {
        string answer = answers[play.Question];
        return play.Catch(text => text == answer);
    }

    private static string CatchWrong(Play play)
    {
        string answer = answers[play.Question];
        return play.Catch(text => text != answer);
    }

    [Fact]
    public void CatchingInPractice()
    {
        using Play play = new Play("Capitals/Capitals.questions", "France;Paris\nNorway;Oslo\n");
        Assert.Contains("image Border (0, 0) clear\nplayer (0, -400)\n", play.Open("Capitals", "CatchTheAnswerQuizType", "PracticeLearningMode"));
        Assert.Contains("image Border (0, 0) green\n", CatchRight(play));
        Assert.Contains("Score: 1\nHighscore: 1\n", play.screen);
        Assert.Contains("Score: 2\nHighscore: 2\n", CatchRight(play));
        Assert.Contains("image Border (0, 0) red\n", CatchWrong(play));
        // A wrong catch drops the streak to 0 but leaves the highscore at 2.
        Assert.Contains("Score: 0\nHighscore: 2\n", play.screen);
    }

    [Fact]
    public void RightAnswerFallingPastQueuesNewAnswers()
    {
        using Play play = new Play("Capitals/Capitals.questions", "France;Paris\n");
        play.Open("Capitals", "CatchTheAnswerQuizType", "PracticeLearningMode");
        // Since no answer is wanted, the player dodges everything for 1600 frames; Paris still
        // falls afterwards and the border stays clear because nothing was caught.
        Assert.Contains("falling Paris", play.Catch(text => false, 1600));
        Assert.Contains("image Border (0, 0) clear\n", play.screen);
    }

    [Fact]
    public void AnswersQueuedForAnAnsweredQuestionDoNotRefill()
    {
        using Play play = new Play("Capitals/Capitals.questions", "France;Paris\nNorway;Oslo\n");
        play.Open("Capitals", "CatchTheAnswerQuizType", "TestLearningMode");
        // Two more sets for France in the queue, as the right answer falling past queues one.
        UnityEngine.Object.FindAnyObjectByType<CatchTheAnswerQuizType>().SpawnNewAnswers(true);
        UnityEngine.Object.FindAnyObjectByType<CatchTheAnswerQuizType>().SpawnNewAnswers(true);
        Assert.Contains("Norway\n", CatchRight(play));
        CatchTheAnswersQuizTypeView view = UnityEngine.Object.FindAnyObjectByType<CatchTheAnswersQuizTypeView>();
        HashSet<AnswerObject> refilling = new HashSet<AnswerObject>();
        // Thirty rounds of 30 frames, gathering every falling answer that is flagged to spawn new
        // answers when destroyed.
        for (int i = 0; i < 30; i++)
        {
            play.Catch(text => false, 30);
            refilling.UnionWith(view.fallingAnswerObjects.Select(o => o.GetComponent<AnswerObject>()).Where(a => a.spawnNewAnswersOnDestroy));
        }
        Assert.Contains(refilling, a => a.answer == "Paris");
        // Each gathered answer must carry question 0 if it reads Paris and question 1 otherwise.
        Assert.All(refilling, a => Assert.Equal(a.answer == "Paris" ? 0 : 1, a.questionID));
    }

    [Fact]
    public void TestModeEndsAfterTheLastQuestion()
    {
        using Play play = new Play("Capitals/Capitals.questions", "France;Paris\nNorway;Oslo\n");
        Assert.Contains("France\n", play.Open("Capitals", "CatchTheAnswerQuizType", "TestLearningMode"));
        Assert.Contains("image Border (0, 0) red\n", CatchWrong(play));
        Assert.Contains("image Border (0, 0) green\n", CatchRight(play));
        Assert.Contains("Norway\n", play.screen);
        // France was caught wrong and then right, and Norway right, giving 1 out of 2, so the
        // later right catch on France does not count.
        Assert.Equal("== QuizCompletedView\nTest Finished\nYou got 1 out of 2 correct.\n[Quizzes]\n[Back]\n", CatchRight(play));
    }
}
