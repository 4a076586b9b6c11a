using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataManagerTests
{
    private static DataManager Load(Play play)
    {
        Engine.Reset();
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
        Assert.Null(capitals.parentFolder);
        Assert.Equal(2, capitals.questions.Count);
        Assert.Equal(new[] { "France", "FR" }, capitals.questions[0].questionStrings);
        Assert.Equal(new[] { "Paris", "paris" }, capitals.questions[0].answers);
        Assert.Same(data.folders["Languages"], data.quizzes["French"].parentFolder);
        Assert.False(data.quizzes["Copy"].isCaseSensitive);
        Assert.Equal(new[] { "Oslo" }, data.quizzes["Copy"].questions[1].answers);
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
}
