/*
 * Builds quiz folders on disk through Play and checks what DataManager reads from them: answer
 * alternatives, folder parents, .ini settings, copying, inverting, tags, duplicate names and
 * number parsing. Load points Application.streamingAssetsPath at the folder holding Quizzes and
 * adds a fresh DataManager, whose dictionaries the tests read straight away.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataManagerTests
{
    private static DataManager Load(Play play)
    {
        Engine.Reset();
        // QuizzesPath ends in StreamingAssets/Quizzes, so its parent is the StreamingAssets
        // folder.
        Application.streamingAssetsPath = Path.GetDirectoryName(play.QuizzesPath);
        return new GameObject("Data").AddComponent<DataManager>();
    }

    [Fact]
    public void LoadsQuizFolders()
    {
        using Play play = new Play(
            "Capitals/Capitals.ini", "caseSensitive;true\ninverted;false\ncopyFrom;\ntags;\n",
            "Capitals/Capitals.questions", "France|FR;Paris| paris\nNorway;Oslo\n\n",
            "Languages/French/French.questions", "chat;cat\n",
            "Copy/Copy.ini", "caseSensitive;false\ninverted;false\ncopyFrom;Capitals\ntags;\n",
            "Copy/Copy.questions", "",
            "Inverted/Inverted.ini", "caseSensitive;false\ninverted;true\ncopyFrom;\ntags;\n",
            "Inverted/Inverted.questions", "hond;dog\n");
        DataManager data = Load(play);

        Quiz capitals = data.quizzes["Capitals"];
        Assert.True(capitals.isCaseSensitive);
        // Capitals sits directly under Quizzes, so it has no parent folder, while French gets the
        // Languages folder.
        Assert.Null(capitals.parentFolder);
        Assert.Equal(2, capitals.questions.Count);
        Assert.Equal(new[] { "France", "FR" }, capitals.questions[0].questionStrings);
        Assert.Equal(new[] { "Paris", "paris" }, capitals.questions[0].answers);
        Assert.Same(data.folders["Languages"], data.quizzes["French"].parentFolder);
        Assert.False(data.quizzes["Copy"].isCaseSensitive);
        // Copy takes the questions of Capitals but keeps its own caseSensitive setting of false.
        Assert.Equal(new[] { "Oslo" }, data.quizzes["Copy"].questions[1].answers);
        // With inverted true, "hond;dog" becomes the question "dog" with the answer "hond".
        Assert.Equal(new[] { "dog" }, data.quizzes["Inverted"].questions[0].questionStrings);
        Assert.Equal(new[] { "hond" }, data.quizzes["Inverted"].questions[0].answers);
    }

    [Fact]
    public void KeepsEveryTag()
    {
        using Play play = new Play(
            "French/French.ini", "caseSensitive;false\ninverted;false\ncopyFrom;\ntags;french|english\n",
            "French/French.questions", "chat;cat\n");
        Assert.Equal(new[] { Tag.french, Tag.english }, Load(play).quizzes["French"].tags);
    }

    [Fact]
    public void IniFilesMayEndEarly()
    {
        using Play play = new Play(
            "Dogs/Dogs.ini", "caseSensitive;false\ninverted;true\n",
            "Dogs/Dogs.questions", "hond;dog\n",
            "Cats/Cats.ini", "caseSensitive;false\ninverted;false\ncopyFrom;\n",
            "Cats/Cats.questions", "chat;cat\n");
        DataManager data = Load(play);
        Assert.Equal(new[] { "dog" }, data.quizzes["Dogs"].questions[0].questionStrings);
        Assert.Equal(new[] { "cat" }, data.quizzes["Cats"].questions[0].answers);
    }

    [Fact]
    public void SkipsASecondQuizOfTheSameName()
    {
        using Play play = new Play(
            "Dutch/Animals/Animals.questions", "hond;dog\n",
            "French/Animals/Animals.questions", "chat;cat\n",
            "Dogs/Dogs.ini", "caseSensitive;false\ninverted;true\ncopyFrom;\ntags;",
            "Dogs/Dogs.questions", "hond;dog\n");
        DataManager data = Load(play);
        // Only one Animals quiz is kept, but both folders that hold one are still listed.
        Assert.Equal(new[] { "Animals", "Dogs" }, data.quizzes.Keys.OrderBy(name => name));
        Assert.Equal(new[] { "Dutch", "French" }, data.folders.Keys.OrderBy(name => name));
        // Inverting comes after every folder is read.
        Assert.Equal(new[] { "dog" }, data.quizzes["Dogs"].questions[0].questionStrings);
    }

    [Fact]
    public void ReadsNumbersWithAPeriodInAnyLocale()
    {
        using Play play = new Play("Map/Map.questions", "Where is Paris?;Paris;;(100.5,50);20.5\n");
        CultureInfo culture = CultureInfo.CurrentCulture;
        // German culture uses a comma as the decimal separator, so parsing with the current
        // culture would misread 100.5.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Question question = Load(play).quizzes["Map"].questions[0];
            Assert.Equal((100.5f, 50f, 20.5f), (question.answerLocation.x, question.answerLocation.y, question.answerLocationMargin));
        }
        finally
        {
            // Restored so that later tests run under the original culture.
            CultureInfo.CurrentCulture = culture;
        }
    }
}
