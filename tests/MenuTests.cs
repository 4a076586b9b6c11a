/*
 * Walks the menus through Play: the main menu, settings, quiz browsing with folders and search,
 * the choice of quiz type and learning mode, and the scroll speed kept in PlayerPrefs across a
 * restart.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuBackAndExit()
    {
        using Play play = new Play("Capitals/Capitals.questions", "France;Paris\n");
        Assert.Equal("== MainMenuView\n[Play]\n[Settings]\n[Exit]\n[Back]\n", play.screen);
        Assert.StartsWith("== SettingsMenuView", play.Do("click Settings"));
        Assert.StartsWith("== MainMenuView", play.Do("click Back"));
        Assert.False(Application.quitRequested);
        // Exit only sets the stub's quitRequested flag, which the next assert reads.
        play.Do("click Exit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void BrowsesFoldersAndSearches()
    {
        using Play play = new Play(
            "Capitals/Capitals.questions", "France;Paris\n",
            "Languages/French/French.questions", "chat;cat\n",
            "Languages/Frisian/Frisian.questions", "hûn;dog\n");
        // The top list shows the Languages folder and the top-level quiz, not the quizzes inside
        // the folder.
        Assert.Equal("== QuizSelectionView\ninput: \nscroll speed 25\n[Languages]\n[Capitals]\n[Back]\n", play.Do("click Play"));
        string folder = play.Do("click Languages");
        // Inside a folder, an Up button leads back to the top list.
        Assert.Contains("input: \n[Up]\n", folder);
        Assert.Contains("[French]", folder);
        Assert.Contains("[Frisian]", folder);
        Assert.DoesNotContain("[Capitals]", folder);
        Assert.Equal("== QuizSelectionView\ninput: \nscroll speed 25\n[Languages]\n[Capitals]\n[Back]\n", play.Do("click Up"));
        // "fR" matches French and Frisian inside the folder without regard to case, and the search
        // list shows only quizzes, not folders.
        string search = play.Do("type fR");
        Assert.Contains("[French]", search);
        Assert.Contains("[Frisian]", search);
        Assert.DoesNotContain("[Languages]", search);
        Assert.DoesNotContain("[Capitals]", search);
        // Each type command replaces the field's text, so "fre" leaves only French.
        Assert.Equal("== QuizSelectionView\ninput: fre\nscroll speed 25\n[French]\n[Back]\n", play.Do("type fre"));
    }

    [Fact]
    public void ChoosesQuizTypeAndLearningMode()
    {
        using Play play = new Play("Capitals/Capitals.questions", "France;Paris\n");
        string types = play.Do("click Play", "click Capitals");
        Assert.Equal("== QuizTypeSelectionView\n[AnswerListQuizType]\n[CatchTheAnswerQuizType]\n[FlashcardQuizType]\n[InputQuizType]\n[TrueOrFalseQuizType]\n[Back]\n", types);
        Assert.Equal("== LearningModeSelectionView\n[FixMistakesLearningMode]\n[PracticeLearningMode]\n[TestLearningMode]\n[Back]\n", play.Do("click InputQuizType"));
        Assert.Equal("== InputQuizTypeView\nFrance\ninput: \n[Check]\n[Skip]\nQuestion: 1\nTotal questions: 1\n[Back]\n", play.Do("click TestLearningMode"));
    }

    [Fact]
    public void SettingsKeepTheScrollSpeed()
    {
        using Play play = new Play("Capitals/Capitals.questions", "France;Paris\n");
        // The scroll speed starts at 25, shown both on the slider and as text.
        Assert.Contains("slider 25\n25\n", play.Do("click Settings"));
        Assert.Contains("slider 40\n40\n", play.Do("slide 40"));
        play.Restart();
        Assert.Contains("slider 40\n40\n", play.Do("click Settings"));
        // The restored value of 40 also reaches the quiz list and the answer list quiz type.
        Assert.Contains("scroll speed 40\n", play.Do("click Back", "click Play"));
        Assert.Contains("scroll speed 40\n", play.Do("click Capitals", "click AnswerListQuizType"));
    }
}
